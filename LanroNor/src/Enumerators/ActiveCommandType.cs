/*
 * Commands that can be sent to Active devices, labelled via nameof on Active resource properties.
 * GetStatus is 0.
 */
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Enumerators
{
    public enum ActiveCommandType
    {
        [Display(ResourceType = typeof(Active),  Name = nameof(Active.CommandGetStatus))]
        GetStatus = 0,
        [Display(ResourceType = typeof(Active), Name = nameof(Active.CommandGetSettings))]
        GetSettings = 1
    }
}
