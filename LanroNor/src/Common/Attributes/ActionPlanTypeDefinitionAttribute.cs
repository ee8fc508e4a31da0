/*
 * Attribute holding an action plan group type and four text values, all set through named
 * properties.
 */
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.Attributes
{    
    public class ActionPlanTypeDefinitionAttribute : Attribute
    {
        public ActionPlanGroupType GroupType { get; set; }
        public string ActionText1 { get; set; }
        public string ActionText2 { get; set; }
        public string ActionText3 { get; set; }
        public string ActionText4 { get; set; }
    }
}
