/*
 * Tells whether an entity may be deleted, with a title, a message and a reasons list that starts
 * null.
 */
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class DeletableEntityDTO
    {
        public bool IsDeletable { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public List<string> Reasons { get; set; }
    }
}
