/*
 * Abstract base giving entity DTOs an Id plus who created and last updated them, by id and name,
 * and when.
 */
using System;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// Base class for entity DTO's
    /// </summary>
    public abstract class BaseEntityDTO
    {
        public int CreatedById { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedByName { get; set; }
        public int Id { get; set; }
        public int UpdatedById { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string UpdatedByName { get; set; }
    }
}
