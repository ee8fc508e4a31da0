/*
 * Department view model holding carrier and receiver lists, location fields and a current flag.
 */
namespace RendaVan.Domain.Model
{
    using System.Collections.Generic;

    public class MyDepartment
    {
        public List<Carrier> Carriers { get; set; }

        /// <summary>
        /// The property name is spelled LarmReceivers, so code that binds by name must match it.
        /// </summary>
        public List<AlarmReceiver> LarmReceivers { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public string House { get; set; }

        public string Floor { get; set; }

        public string Section { get; set; }

        public bool Current { get; set; }
    }
}
