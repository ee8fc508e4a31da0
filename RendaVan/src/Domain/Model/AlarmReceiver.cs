/*
 * Alarm receiver with an id, first and last names, and a derived full name.
 */
namespace RendaVan.Domain.Model
{
    public class AlarmReceiver
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Read-only; a null name part becomes empty, so a missing first name leaves a leading
        /// space.
        /// </summary>
        public string FullName
        {
            get
            {
                return this.FirstName + " " + this.LastName;
            }
        }
    }
}
