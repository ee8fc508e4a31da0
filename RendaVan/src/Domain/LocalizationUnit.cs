/*
 * Named unit with a list of string pairs held as tuples.
 */
namespace RendaVan.Domain
{
    using System;
    using System.Collections.Generic;

    public class LocalizationUnit
    {
        public string Name { get; set; }

        public List<Tuple<string, string>> ActionList { get; set; }
    }
}
