/*
 * Models results of asynchronous Keruve actions. KeruveAsyncActionResultDTO holds the major and
 * minor return codes, and three subclasses add fields for a registration result, a SIM status and
 * a device info report. Every field is a string, including coordinates, battery level and GPS date
 * and time, so any conversion to numbers or dates falls to the code that reads them. Name-based
 * serializers match on property names, so renaming one of these mixed-case properties can stop
 * that field from binding.
 */
namespace LanroNor.Common.DTO
{
    public class KeruveAsyncRegistrationActionResultDTO : KeruveAsyncActionResultDTO
    {
        public string PSI_CELL_OR_SAI_ID
        {
            get; set;
        }

        public string PSI_LOC_AGE
        {
            get; set;
        }

        public string PSI_SUB_STATE
        {
            get; set;
        }

        public string PSI_NR_REASON
        {
            get; set;
        }
    }

    public class KeruveAsyncSimStatusActionResultDTO : KeruveAsyncActionResultDTO
    {
        public string status
        {
            get; set;
        }
    }

    public class KeruveAsyncInfoActionResultDTO : KeruveAsyncActionResultDTO
    {
        public string phone
        {
            get; set;
        }
        public string imsi
        {
            get; set;
        }
        public string locating
        {
            get; set;
        }
        public string timeLocating
        {
            get; set;
        }
        /// <summary>
        /// The @ prefix lets the C# keyword operator serve as a property name; the property is
        /// still named operator.
        /// </summary>
        public string @operator
        {
            get; set;
        }
        public string mccmnc
        {
            get; set;
        }
        public string db
        {
            get; set;
        }
        public string bat_status
        {
            get; set;
        }
        public string bat_level
        {
            get; set;
        }
        public string latitude
        {
            get; set;
        }
        public string longitude
        {
            get; set;
        }
        public string hdop
        {
            get; set;
        }
        public string fix
        {
            get; set;
        }
        public string dateGPS
        {
            get; set;
        }
        public string timeGPS
        {
            get; set;
        }
        public string error_gsm
        {
            get; set;
        }
        public string security_area
        {
            get; set;
        }
    }

    public class KeruveAsyncActionResultDTO
    {
        public string majorReturnCode
        {
            get; set;
        }

        public string minorReturnCode
        {
            get; set;
        }
    }
}
