/*
 * Turns raw device text into typed objects and formats strings. ToMiniFinderCommand and
 * ToNanoCommand apply one framing and field layout to two families of message types. Each checks
 * the '!'…';' wrapper, splits the payload on commas, chooses a case by the payload's first
 * character and builds the matching command, or returns UnknownCommand when too few fields arrive.
 * FromNMEA0183 splits a latitude,longitude pair and passes each half to ParseLatitude or
 * ParseLongitude. Those turn degree-and-minute text into signed decimal degrees and report every
 * rejection as a BravanexRuleViolationException.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using LanroNor.Common.Exceptions;
using LanroNor.Common.Resources;
using LanroNor.Enumerators;
using LanroNor.Geo;

namespace LanroNor.Common.Extensions
{
	public static class StringExtensions
	{
        /// <summary>
        /// A null frame, one shorter than two characters, or one missing either delimiter throws. A
        /// well-framed message with an unhandled code or too few fields returns UnknownCommand
        /// instead, so callers must handle both outcomes. Numeric fields go through TryParse, so an
        /// unparsable number becomes 0 without failing the message.
        /// </summary>
        public static MiniFinderCommand ToMiniFinderCommand(this string command)
        {
            if (command == null || command.Length < 2 || (command[0] != '!' || command[command.Length - 1] != ';'))
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.NoMiniFinderCommandFound, command));
            }
            // Drops the delimiters. For a frame like !X,a,b; the payload is X,a,b and parameters
            // is [X, a, b], so index 0 repeats the code and data fields start at index 1.
            command = command.Substring(1, (command.Length - 2));
            string[] parameters = command.Split(',');
            // The code is the first payload character converted by its char value. Any character
            // converts to some MiniFinderMessageCode value, and values without a case reach the
            // default branch.
            MiniFinderMessageCode messageCode = (MiniFinderMessageCode)command.Substring(0, 1).ToCharArray()[0];
            MiniFinderCommand finalCommand;
            switch (messageCode)
            {
                case MiniFinderMessageCode.GSN:                                     // query fixed number
                    // Every case checks its minimum field count before indexing; extra trailing
                    // fields are ignored.
                    if (parameters.Length < 2)
                    {
                        return MiniFinderCommand.UnknownCommand;
                    }
                    finalCommand = new MiniFinderGSNCommand
                    {
                        Code = MiniFinderMessageCode.GSN,
                        IMEI = parameters[1]
                    };
                    break;
                case MiniFinderMessageCode.ParameterSetResponse:                    // parameter set response (to 2) || unknown command (to !), fixed 
                    if (parameters.Length < 2)
                    {
                        return MiniFinderCommand.UnknownCommand;
                    }
                    // The reply is lowercased before comparing, so ok, OK and Ok all mean success;
                    // any other text gives false.
                    finalCommand = new MiniFinderConfirmCommand
                    {
                        Code = MiniFinderMessageCode.ParameterSetResponse,
                        Success = parameters[1].ToLower() == "ok"
                    };
                    break;
                case MiniFinderMessageCode.CheckStatus:                             // query status
                    // Status needs ten fields: interval, three phone numbers, time zone,
                    // over-speed, movement, vibration setting, and a hex flag field at index 9.
                    if (parameters.Length < 10)
                    {
                        return MiniFinderCommand.UnknownCommand;
                    }
                    int DataTransmissionInterval;
                    // A failed parse leaves 0 in the out variable.
                    int.TryParse(parameters[1], out DataTransmissionInterval);
                    double TimeZone;
                    double.TryParse(parameters[5], NumberStyles.Float, CultureInfo.InvariantCulture, out TimeZone);        //TimeZone can be decimal as negative which could not be parsed with Parse // UTC -3.5
                    int OverSpeedAlarm;
                    int.TryParse(parameters[6], out OverSpeedAlarm);
                    int MovementAlarm;
                    int.TryParse(parameters[7], out MovementAlarm);
                    MiniFinderVibrationAlarmSettings vibration = MiniFinderVibrationAlarmSettings.ToVibrationAlarmSettings(parameters[8]);
                    // TimeZone is stored as an int, so the cast truncates toward zero: -3.5
                    // becomes -3 and 5.75 becomes 5.
                    MiniFinderStatusCommand statusCommand = new MiniFinderStatusCommand
                    {
                        Code = MiniFinderMessageCode.CheckStatus,
                        DataTransmissionInterval = DataTransmissionInterval,
                        AuthorizePhoneNumber1 = parameters[2],
                        AuthorizePhoneNumber2 = parameters[3],
                        AuthorizePhoneNumber3 = parameters[4],
                        TimeZone = (int)TimeZone,
                        OverSpeedAlarm = OverSpeedAlarm,
                        MovementAlarm = MovementAlarm,
                        VibrationAlarm = vibration
                    };
                    // Index 9 is read as hexadecimal by SetF9Parameters. Non-hex text makes
                    // Convert.ToInt32 throw FormatException, which is not caught here and leaves
                    // this method.
                    statusCommand.SetF9Parameters(parameters[9]);

                    finalCommand = statusCommand;
                    break;
                case MiniFinderMessageCode.HeartBeat:                               // heart beat
                    if (parameters.Length < 3)
                    {
                        return MiniFinderCommand.UnknownCommand;
                    }
                    int CSQ;
                    // CSQ falls back to 0 when the field is not numeric; GPSStatus keeps the raw
                    // text.
                    int.TryParse(parameters[1], out CSQ);
                    finalCommand = new MiniFinderHeartBeatCommand
                    {
                        Code = MiniFinderMessageCode.HeartBeat,
                        CSQ = CSQ,
                        GPSStatus = parameters[2]
                    };
                    break;
                case MiniFinderMessageCode.RealTimeData:                            // real time data
                    // Real-time data needs twelve fields, and they are not in position order.
                    // Fields 1 and 2 are date and time, 3 latitude, 4 longitude, 5 speed, 6
                    // bearing, 7 flags, 8 altitude, 9 battery, and 10 and 11 satellites in use and
                    // in view.
                    if (parameters.Length < 12)
                    {
                        return MiniFinderCommand.UnknownCommand;
                    }
                    DateTime date;
                    // The comma split separated date from time, so they are rejoined with a comma
                    // and parsed under the French culture, which puts the day before the month. On
                    // failure date holds DateTime.MinValue, and that value is still assigned to
                    // Date.
                    DateTime.TryParse(parameters[1] + "," + parameters[2], new CultureInfo("fr-FR"), DateTimeStyles.None, out date);
                    double Latitude;
                    // The invariant culture keeps '.' as the decimal separator whatever the
                    // process culture is.
                    double.TryParse(parameters[3], NumberStyles.Float, CultureInfo.InvariantCulture, out Latitude);
                    double Longitude;
                    double.TryParse(parameters[4], NumberStyles.Float, CultureInfo.InvariantCulture, out Longitude);
                    double Altitude;
                    double.TryParse(parameters[8], NumberStyles.Float, CultureInfo.InvariantCulture, out Altitude);
                    double Speed;
                    double.TryParse(parameters[5], NumberStyles.Float, CultureInfo.InvariantCulture, out Speed);
                    double Bearing;
                    double.TryParse(parameters[6], NumberStyles.Float, CultureInfo.InvariantCulture, out Bearing);
                    GeoCoordinate position = new GeoCoordinate(Latitude, Longitude, Altitude, 0, 0, Speed, Bearing);
                    int Battery;
                    int.TryParse(parameters[9], out Battery);
                    int SatellitesInUse;
                    int.TryParse(parameters[10], out SatellitesInUse);
                    int SatellitesInView;
                    int.TryParse(parameters[11], out SatellitesInView);
                    finalCommand = new MiniFinderDataCommand
                    {
                        Code = MiniFinderMessageCode.RealTimeData,
                        Date = date,
                        Position = position,
                        Flags = parameters[7],
                        Battery = Battery,
                        SatellitesInUse = SatellitesInUse,
                        SatellitesInView = SatellitesInView
                    };
                    break;
                case MiniFinderMessageCode.FirmwareUpdateOK:                        // firmware update success
                case MiniFinderMessageCode.FirmwareUpdateError:                     // firmware update fail
                    if (parameters.Length < 4)
                    {
                        return MiniFinderCommand.UnknownCommand;
                    }
                    // This comparison is exact and case-sensitive, unlike the parameter-set reply.
                    bool success = parameters[3] == "ok";
                    // Code follows the parsed flag rather than the incoming character, so a
                    // FirmwareUpdateError frame whose fourth field is ok comes back with the
                    // FirmwareUpdateOK code.
                    finalCommand = new MiniFinderFWUpdateResultCommand
                    {
                        Code = success ? MiniFinderMessageCode.FirmwareUpdateOK : MiniFinderMessageCode.FirmwareUpdateError,
                        Success = success
                    };
                    break;
                default:
                    // Any code without a case above, including one defined in the enum, returns
                    // UnknownCommand.
                    return MiniFinderCommand.UnknownCommand;
            }
            return finalCommand;
        }

        /// <summary>
        /// Uses the same framing, field counts and field positions as ToMiniFinderCommand. The code
        /// is read as NanoMessageCode, the results are Nano command types, and a framing error uses
        /// the NoNanoCommandFound message.
        /// </summary>
        public static NanoCommand ToNanoCommand(this string command)
        {
            if (command == null || command.Length < 2 || (command[0] != '!' || command[command.Length - 1] != ';'))
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.NoNanoCommandFound, command));
            }
            command = command.Substring(1, (command.Length - 2));
            string[] parameters = command.Split(',');
            // For the payload X,a,b the code is X, read by its char value as NanoMessageCode.
            NanoMessageCode messageCode = (NanoMessageCode)command.Substring(0, 1).ToCharArray()[0];
            NanoCommand finalCommand;
            switch (messageCode)
            {
                case NanoMessageCode.GSN:                                     // query fixed number
                    if (parameters.Length < 2)
                    {
                        return NanoCommand.UnknownCommand;
                    }
                    finalCommand = new NanoGSNCommand
                    {
                        Code = NanoMessageCode.GSN,
                        IMEI = parameters[1]
                    };
                    break;
                case NanoMessageCode.ParameterSetResponse:                    // parameter set response (to 2) || unknown command (to !), fixed 
                    if (parameters.Length < 2)
                    {
                        return NanoCommand.UnknownCommand;
                    }
                    finalCommand = new NanoConfirmCommand
                    {
                        Code = NanoMessageCode.ParameterSetResponse,
                        Success = parameters[1].ToLower() == "ok"
                    };
                    break; 
                case NanoMessageCode.CheckStatus:                             // query status
                    // Fewer than ten fields returns UnknownCommand instead of throwing.
                    if (parameters.Length < 10)
                    {
                        return NanoCommand.UnknownCommand;
                    }
                    int DataTransmissionInterval;
                    int.TryParse(parameters[1], out DataTransmissionInterval);
                    double TimeZone;
                    double.TryParse(parameters[5], NumberStyles.Float, CultureInfo.InvariantCulture, out TimeZone);        //TimeZone can be decimal as negative which could not be parsed with Parse // UTC -3.5
                    int OverSpeedAlarm;
                    int.TryParse(parameters[6], out OverSpeedAlarm);
                    int MovementAlarm;
                    int.TryParse(parameters[7], out MovementAlarm);
                    NanoVibrationAlarmSettings vibration = NanoVibrationAlarmSettings.ToVibrationAlarmSettings(parameters[8]);
                    // The parsed time-zone double is truncated to int on assignment, so -3.5 is
                    // stored as -3.
                    NanoStatusCommand statusCommand = new NanoStatusCommand
                    {
                        Code = NanoMessageCode.CheckStatus,
                        DataTransmissionInterval = DataTransmissionInterval,
                        AuthorizePhoneNumber1 = parameters[2],
                        AuthorizePhoneNumber2 = parameters[3],
                        AuthorizePhoneNumber3 = parameters[4],
                        TimeZone = (int)TimeZone,
                        OverSpeedAlarm = OverSpeedAlarm,
                        MovementAlarm = MovementAlarm,
                        VibrationAlarm = vibration
                    };
                    // A non-hex flag field throws FormatException out of this method.
                    statusCommand.SetF9Parameters(parameters[9]);

                    finalCommand = statusCommand;
                    break;
                case NanoMessageCode.HeartBeat:                               // heart beat
                    if (parameters.Length < 3)
                    {
                        return NanoCommand.UnknownCommand;
                    }
                    int CSQ;
                    int.TryParse(parameters[1], out CSQ);
                    finalCommand = new NanoHeartBeatCommand
                    {
                        Code = NanoMessageCode.HeartBeat,
                        CSQ = CSQ,
                        GPSStatus = parameters[2]
                    };
                    break;
                case NanoMessageCode.RealTimeData:                            // real time data
                    if (parameters.Length < 12)
                    {
                        return NanoCommand.UnknownCommand;
                    }
                    DateTime date;
                    // An unparsable date and time leaves DateTime.MinValue, which is stored as
                    // Date.
                    DateTime.TryParse(parameters[1] + "," + parameters[2], new CultureInfo("fr-FR"), DateTimeStyles.None, out date);
                    double Latitude;
                    double.TryParse(parameters[3], NumberStyles.Float, CultureInfo.InvariantCulture, out Latitude);
                    double Longitude;
                    double.TryParse(parameters[4], NumberStyles.Float, CultureInfo.InvariantCulture, out Longitude);
                    double Altitude;
                    double.TryParse(parameters[8], NumberStyles.Float, CultureInfo.InvariantCulture, out Altitude);
                    double Speed;
                    double.TryParse(parameters[5], NumberStyles.Float, CultureInfo.InvariantCulture, out Speed);
                    double Bearing;
                    double.TryParse(parameters[6], NumberStyles.Float, CultureInfo.InvariantCulture, out Bearing);
                    GeoCoordinate position = new GeoCoordinate(Latitude, Longitude, Altitude, 0, 0, Speed, Bearing);
                    int Battery;
                    int.TryParse(parameters[9], out Battery);
                    int SatellitesInUse;
                    int.TryParse(parameters[10], out SatellitesInUse);
                    int SatellitesInView;
                    int.TryParse(parameters[11], out SatellitesInView);
                    finalCommand = new NanoDataCommand
                    {
                        Code = NanoMessageCode.RealTimeData,
                        Date = date,
                        Position = position,
                        Flags = parameters[7],
                        Battery = Battery,
                        SatellitesInUse = SatellitesInUse,
                        SatellitesInView = SatellitesInView
                    };
                    break;
                case NanoMessageCode.FirmwareUpdateOK:                        // firmware update success
                case NanoMessageCode.FirmwareUpdateError:                     // firmware update fail
                    if (parameters.Length < 4)
                    {
                        return NanoCommand.UnknownCommand;
                    }
                    // Only an exact lowercase ok counts, and the returned Code follows this flag,
                    // not the incoming code.
                    bool success = parameters[3] == "ok";
                    finalCommand = new NanoFWUpdateResultCommand
                    {
                        Code = success ? NanoMessageCode.FirmwareUpdateOK : NanoMessageCode.FirmwareUpdateError,
                        Success = success
                    };
                    break;
                default:
                    return NanoCommand.UnknownCommand;
            }
            return finalCommand;
        }

        public static T Deserialize<T>(this string target)
        {
            // Uses JsonConvert with its default settings; only T decides the target type.
            return JsonConvert.DeserializeObject<T>(target);
        }

        public static GeoCoordinate FromNMEA0183(this string degrees)
        {
            // Empty entries are dropped, so a doubled comma adds no part, and a null input becomes
            // an empty array that fails the count check below.
            string[] coordinates = degrees?.Split(
                new[] { ',' },
                StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
            // Exactly two parts are required: latitude first, then longitude.
            if (coordinates.Length != 2)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidNEMA, degrees));
            }
            // Example: 5321.6802N,00630.3372W gives latitude 53 + 21.6802/60 ≈ 53.36134 and
            // longitude -(6 + 30.3372/60) ≈ -6.50562.
            return new GeoCoordinate { Latitude = ParseLatitude(coordinates[0]), Longitude = ParseLongitude(coordinates[1]) };
        }

        /// <summary>
        /// Cuts to maxLength characters and then appends suffix, so the result can be longer than
        /// maxLength: abcdef with maxLength 3 gives abc..., six characters. Null and strings that
        /// already fit are returned unchanged.
        /// </summary>
        public static string Abbreviate(this string str, int maxLength, string suffix = "...")
        {
            if (str == null || str.Length <= maxLength)
                return str;
            else
                return str.Substring(0, maxLength) + suffix;
        }

        /// <summary>
        /// Expects two degree digits, then minutes with a fraction, then N or S, as in 5321.6802N.
        /// Every failure is rethrown as a BravanexRuleViolationException.
        /// </summary>
        private static double ParseLatitude(string coords)
        {
            // NS NN NNN
            if (!coords.EndsWith("N", StringComparison.InvariantCultureIgnoreCase) && !coords.EndsWith("S", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.NoLatitudeCoordinate, coords));
            }
            // This length check runs before Substring(0, 2), so that call cannot run past the end.
            if (coords.Length < 4)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLatitude, coords));
            }
            int dd = 0;
            try
            {
                dd = int.Parse(coords.Substring(0, 2));
                // The rule violation thrown here is caught by the filtered handler, whose filter
                // rechecks dd, and rethrown with the same message. Only other errors, such as
                // non-digit degrees, fall to the general handler, which wraps the original
                // exception text.
                if (dd > 90)
                {
                    throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLatitude, coords) + " dd>90");
                }
            }
            catch (BravanexRuleViolationException) when (dd > 90)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLatitude, coords) + " dd>90");
            }
            catch (Exception ex)
            {
                throw new BravanexRuleViolationException(ex.ToString());
            }

            var english = new CultureInfo("en-US");
            double mm = 0.0;
            try
            {
                // After the degree digits, takes the first run of digits, one character, and more
                // digits: 21.6802N yields 21.6802. No match gives an empty string, which
                // double.Parse rejects and the general handler wraps.
                string parseText = Regex.Match(coords.Substring(2), @"(\d+).(\d+)").Value;
                mm = double.Parse(parseText, english);
                // Minutes must be below 60, and exactly 0 at 90 degrees. The filters below read dd
                // and mm after the throw to choose the message suffix. If double.Parse itself
                // failed, mm is still 0, so only the general handler matches.
                if ((dd == 90 && mm > 0) || (mm >= 60))
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch when (dd == 90 && mm > 0)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLatitude, coords) + " dd==90 mm>0");
            }
            catch when (mm >= 60)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLatitude, coords) + " mm>60");
            }
            catch (Exception ex)
            {
                throw new BravanexRuleViolationException(ex.ToString());
            }

            // For example, 53 + 21.6802/60 ≈ 53.36134, negated when the hemisphere letter is S.
            decimal d = Convert.ToDecimal(dd + (mm / 60), english);
            if (coords.EndsWith("S", StringComparison.InvariantCultureIgnoreCase))
            {
                d = decimal.Negate(d);
            }

            return (double)d;
        }

        /// <summary>
        /// Mirrors ParseLatitude with three degree digits, a 180-degree limit and W as the negative
        /// hemisphere. Every rejection carries the same InvalidLongitude message, with no detail
        /// suffix.
        /// </summary>
        private static double ParseLongitude(string coords)
        {
            var english = new CultureInfo("en-US");
            // WEE EE EEE
            if (!coords.EndsWith("W", StringComparison.InvariantCultureIgnoreCase) && !coords.EndsWith("E", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.NoLongitudeCoordinate, coords));
            }
            // Five characters guards the Substring(0, 3) below.
            if (coords.Length < 5)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
            }
            int ddd = 0;
            try
            {
                // Parsed under en-US, so 006 gives 6.
                ddd = int.Parse(coords.Substring(0, 3), english);
                if (ddd > 180)
                {
                    throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
                }
            }
            catch (BravanexRuleViolationException) when (ddd > 180)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
            }
            catch 
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
            }

            double mm = 0.0;
            try
            {
                string parseText = Regex.Match(coords.Substring(3), @"(\d+).(\d+)").Value;
                mm = double.Parse(parseText, english);
                // Minutes must be below 60, and exactly 0 at 180 degrees.
                if ((ddd == 180 && mm > 0) || (mm >= 60))
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch when (ddd == 180 && mm > 0)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
            }
            catch when (mm >= 60)
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
            }
            catch 
            {
                throw new BravanexRuleViolationException(string.Format(Resources.Exceptions.InvalidLongitude, coords));
            }

            // For example, 6 and 30.3372 give 6.50562, negated when the hemisphere letter is W.
            decimal d = Convert.ToDecimal(ddd + (mm / 60), english);
            if (coords.EndsWith("W", StringComparison.InvariantCultureIgnoreCase))
            {
                d = decimal.Negate(d);
            }

            return (double)d;
        }
    }
}
