/*
 * Department with an id, a name and an Organization4Name string.
 */
namespace RendaVan.Domain
{
    public class Department
    {
        public int Id { get; set; }

        public string Organization4Name { get; set; }

        public string Name { get; set; }
    }
}
