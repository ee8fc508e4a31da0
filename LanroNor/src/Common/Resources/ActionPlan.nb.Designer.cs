namespace LanroNor.Common.Resources {
    using System;
    
    
    /// <summary>
    ///   En sterkt skrevet ressurs-klasse for å søke etter lokaliserte strenger osv.
    /// </summary>
    // Denne klassen ble generert av StronglyTypedResourceBuilder
    // -klassen via et verktøy som Strongly Typed Resource Builder, eller Visual Studio.
    // For å legge til eller fjerne et medlem, må du redigere .ResX-filen og deretter kjøre ResGen
    // med /str-alternativet, eller gjenoppbygge VS-prosjektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ActionPlan_nb {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ActionPlan_nb() {
        }
        
        /// <summary>
        ///   Returnerer bufret ResourceManager-forekomst som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanroNor.Common.Resources.ActionPlan.nb", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(ActionPlan_nb)).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyr gjeldende trådes CurrentUICulture-egenskap for alle
        ///   ressurssøk som bruker denne sterkt skrevne ressursklassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Bravanex new alarm: {0} Action plan: {1}.
        /// </summary>
        internal static string ActionTextBase {
            get {
                return ResourceManager.GetString("ActionTextBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm.
        /// </summary>
        internal static string ActiveAlarm {
            get {
                return ResourceManager.GetString("ActiveAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Go to search.
        /// </summary>
        internal static string ActiveAlarmAcceptedText1 {
            get {
                return ResourceManager.GetString("ActiveAlarmAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been accepted.
        /// </summary>
        internal static string ActiveAlarmAcceptedText2 {
            get {
                return ResourceManager.GetString("ActiveAlarmAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm will be deleted after {0} minutes!.
        /// </summary>
        internal static string ActiveAlarmManageText1 {
            get {
                return ResourceManager.GetString("ActiveAlarmManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik All contact is being established with the resident..
        /// </summary>
        internal static string ActiveAlarmManageText2 {
            get {
                return ResourceManager.GetString("ActiveAlarmManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik It is important to safeguard the resident&apos;s safety and welfare by localizing {0}. If a resident-system alarm is not manually managed within {1}, the alarm deleted.
        /// </summary>
        internal static string ActiveAlarmManageText3 {
            get {
                return ResourceManager.GetString("ActiveAlarmManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has an active alarm.
        /// </summary>
        internal static string ActiveAlarmReceivedText1 {
            get {
                return ResourceManager.GetString("ActiveAlarmReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Check if there is contact with the resident.
        /// </summary>
        internal static string ActiveAlarmReceivedText2 {
            get {
                return ResourceManager.GetString("ActiveAlarmReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik A-head of search started for the resident..
        /// </summary>
        internal static string AHeadOfSearch {
            get {
                return ResourceManager.GetString("AHeadOfSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Start searching.
        /// </summary>
        internal static string AheadOfSearchText1 {
            get {
                return ResourceManager.GetString("AheadOfSearchText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Start searching.
        /// </summary>
        internal static string AheadOfSearchText2 {
            get {
                return ResourceManager.GetString("AheadOfSearchText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik alarm accepted.
        /// </summary>
        internal static string AlarmAccepted {
            get {
                return ResourceManager.GetString("AlarmAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik alarm at carra.
        /// </summary>
        internal static string AlarmAtCarrier {
            get {
                return ResourceManager.GetString("AlarmAtCarrier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik alarm button.
        /// </summary>
        internal static string AlarmButton {
            get {
                return ResourceManager.GetString("AlarmButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik alarm manage yourself.
        /// </summary>
        internal static string AlarmManageYourself {
            get {
                return ResourceManager.GetString("AlarmManageYourself", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik an alarm has been received from {0}..
        /// </summary>
        internal static string AlarmReceived {
            get {
                return ResourceManager.GetString("AlarmReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik beacon enter.
        /// </summary>
        internal static string BeaconEnter {
            get {
                return ResourceManager.GetString("BeaconEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik alarm has been accepted.
        /// </summary>
        internal static string BeaconEnterAcceptedText1 {
            get {
                return ResourceManager.GetString("BeaconEnterAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The system was reactivated after the beacon set was not contacted..
        /// </summary>
        internal static string BeaconEnterAcceptedText2 {
            get {
                return ResourceManager.GetString("BeaconEnterAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In this situation, the plan is to ensure that the warning {0} are treated and that the cause of no contact with the beacon is investigated..
        /// </summary>
        internal static string BeaconEnterManageText1 {
            get {
                return ResourceManager.GetString("BeaconEnterManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string BeaconEnterManageText2 {
            get {
                return ResourceManager.GetString("BeaconEnterManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik To safeguard the resident&apos;s safety and ensure that the system has been reactivated after the resident beacon set was not contacted, it is important to immediately localize the cause of the disruption..
        /// </summary>
        internal static string BeaconEnterManageText3 {
            get {
                return ResourceManager.GetString("BeaconEnterManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The system has been reactivated..
        /// </summary>
        internal static string BeaconEnterReceivedText1 {
            get {
                return ResourceManager.GetString("BeaconEnterReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik It has been detected that the resident has returned to the room..
        /// </summary>
        internal static string BeaconEnterReceivedText2 {
            get {
                return ResourceManager.GetString("BeaconEnterReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Beacon exit.
        /// </summary>
        internal static string BeaconExit {
            get {
                return ResourceManager.GetString("BeaconExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been accepted.
        /// </summary>
        internal static string BeaconExitAcceptedText1 {
            get {
                return ResourceManager.GetString("BeaconExitAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik System is inactive.
        /// </summary>
        internal static string BeaconExitAcceptedText2 {
            get {
                return ResourceManager.GetString("BeaconExitAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In this situation, the plan is to ensure that the warning {0} are treated and that the cause of no contact with the beacon is investigated..
        /// </summary>
        internal static string BeaconExitManageText1 {
            get {
                return ResourceManager.GetString("BeaconExitManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string BeaconExitManageText2 {
            get {
                return ResourceManager.GetString("BeaconExitManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik To safeguard the resident&apos;s safety and ensure that the system has been reactivated after the resident beacon is no longer contacted, it is important to immediately localize the cause of the disruption..
        /// </summary>
        internal static string BeaconExitManageText3 {
            get {
                return ResourceManager.GetString("BeaconExitManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident&apos;s beacon is no longer contacted..
        /// </summary>
        internal static string BeaconExitReceivedText1 {
            get {
                return ResourceManager.GetString("BeaconExitReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik It has been detected that the resident is not in the room. Use beacons and stay in the room when away from the room..
        /// </summary>
        internal static string BeaconExitReceivedText2 {
            get {
                return ResourceManager.GetString("BeaconExitReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik bed.
        /// </summary>
        internal static string Bed {
            get {
                return ResourceManager.GetString("Bed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik device off.
        /// </summary>
        internal static string DeviceOff {
            get {
                return ResourceManager.GetString("DeviceOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm has been accepted.
        /// </summary>
        internal static string DeviceOffAcceptedText1 {
            get {
                return ResourceManager.GetString("DeviceOffAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm indicates that support may be needed.
        /// </summary>
        internal static string DeviceOffAcceptedText2 {
            get {
                return ResourceManager.GetString("DeviceOffAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In order to safeguard the resident&apos;s security and health, immediate device searching must be carried out..
        /// </summary>
        internal static string DeviceOffManageText1 {
            get {
                return ResourceManager.GetString("DeviceOffManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string DeviceOffManageText2 {
            get {
                return ResourceManager.GetString("DeviceOffManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik You must immediately find out why the resident does not have the mobile on and what help they might need..
        /// </summary>
        internal static string DeviceOffManageText3 {
            get {
                return ResourceManager.GetString("DeviceOffManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has the mobile phone off.
        /// </summary>
        internal static string DeviceOffReceivedText1 {
            get {
                return ResourceManager.GetString("DeviceOffReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik It has been detected that the resident does not have the mobile on, which indicates that support may be needed..
        /// </summary>
        internal static string DeviceOffReceivedText2 {
            get {
                return ResourceManager.GetString("DeviceOffReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik device on.
        /// </summary>
        internal static string DeviceOn {
            get {
                return ResourceManager.GetString("DeviceOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm has been accepted.
        /// </summary>
        internal static string DeviceOnAcceptedText1 {
            get {
                return ResourceManager.GetString("DeviceOnAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The system has been activated.
        /// </summary>
        internal static string DeviceOnAcceptedText2 {
            get {
                return ResourceManager.GetString("DeviceOnAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Since this is about a resident who usually does not use mobile, it&apos;s important to clarify whether it&apos;s new or sporadic..
        /// </summary>
        internal static string DeviceOnManageText1 {
            get {
                return ResourceManager.GetString("DeviceOnManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string DeviceOnManageText2 {
            get {
                return ResourceManager.GetString("DeviceOnManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik You must find out why the resident turns on the mobile and what help they might need..
        /// </summary>
        internal static string DeviceOnManageText3 {
            get {
                return ResourceManager.GetString("DeviceOnManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The system has been activated..
        /// </summary>
        internal static string DeviceOnReceivedText1 {
            get {
                return ResourceManager.GetString("DeviceOnReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik It&apos;s been detected that the resident&apos;s mobile is on, which is unusual..
        /// </summary>
        internal static string DeviceOnReceivedText2 {
            get {
                return ResourceManager.GetString("DeviceOnReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik door.
        /// </summary>
        internal static string Door {
            get {
                return ResourceManager.GetString("Door", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik enuresis.
        /// </summary>
        internal static string Enuresis {
            get {
                return ResourceManager.GetString("Enuresis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik epilepsy.
        /// </summary>
        internal static string Epilepsy {
            get {
                return ResourceManager.GetString("Epilepsy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik fall.
        /// </summary>
        internal static string Fall {
            get {
                return ResourceManager.GetString("Fall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik fall down.
        /// </summary>
        internal static string FallDown {
            get {
                return ResourceManager.GetString("FallDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been accepted.
        /// </summary>
        internal static string FallDownAcceptedText1 {
            get {
                return ResourceManager.GetString("FallDownAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm indicates that the resident lies on the floor..
        /// </summary>
        internal static string FallDownAcceptedText2 {
            get {
                return ResourceManager.GetString("FallDownAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm and resident safety must be statusened..
        /// </summary>
        internal static string FallDownManageText1 {
            get {
                return ResourceManager.GetString("FallDownManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string FallDownManageText2 {
            get {
                return ResourceManager.GetString("FallDownManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik It is important to find out if the resident is causing and whether any sources are present..
        /// </summary>
        internal static string FallDownManageText3 {
            get {
                return ResourceManager.GetString("FallDownManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has a fall..
        /// </summary>
        internal static string FallDownReceivedText1 {
            get {
                return ResourceManager.GetString("FallDownReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Movements have been detected that may indicate that the resident has been in a fall and have fallen to the ground..
        /// </summary>
        internal static string FallDownReceivedText2 {
            get {
                return ResourceManager.GetString("FallDownReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik fire.
        /// </summary>
        internal static string Fire {
            get {
                return ResourceManager.GetString("Fire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been forwarded..
        /// </summary>
        internal static string InsideAreaAcceptedText1 {
            get {
                return ResourceManager.GetString("InsideAreaAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The beacon is active again. inside the security area.
        /// </summary>
        internal static string InsideAreaAcceptedText2 {
            get {
                return ResourceManager.GetString("InsideAreaAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In this situation, the plan is to ensure that the warning {0} are treated and that the cause of no contact with the beacon is investigated..
        /// </summary>
        internal static string InsideAreaManageText1 {
            get {
                return ResourceManager.GetString("InsideAreaManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string InsideAreaManageText2 {
            get {
                return ResourceManager.GetString("InsideAreaManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik To safeguard the resident&apos;s safety and ensure the beacon is active again within the security area, it is important to immediately localize the cause of the outage..
        /// </summary>
        internal static string InsideAreaManageText3 {
            get {
                return ResourceManager.GetString("InsideAreaManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident does not get contact with the beacon.
        /// </summary>
        internal static string InsideAreaReceivedText1 {
            get {
                return ResourceManager.GetString("InsideAreaReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident does not get contact with any of the system&apos;s sensors despite being in the security area..
        /// </summary>
        internal static string InsideAreaReceivedText2 {
            get {
                return ResourceManager.GetString("InsideAreaReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik inside secuity area.
        /// </summary>
        internal static string InsideSecurityArea {
            get {
                return ResourceManager.GetString("InsideSecurityArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik battery status.
        /// </summary>
        internal static string LowBattery {
            get {
                return ResourceManager.GetString("LowBattery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been accepted.
        /// </summary>
        internal static string LowBatteryAcceptedText1 {
            get {
                return ResourceManager.GetString("LowBatteryAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm indicates that the battery in the respective device may be low..
        /// </summary>
        internal static string LowBatteryAcceptedText2 {
            get {
                return ResourceManager.GetString("LowBatteryAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm must be statused ..
        /// </summary>
        internal static string LowBatteryManageText1 {
            get {
                return ResourceManager.GetString("LowBatteryManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Low battery will occur and the alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string LowBatteryManageText2 {
            get {
                return ResourceManager.GetString("LowBatteryManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Call the IT support or go to the system server to further statusen the alarm..
        /// </summary>
        internal static string LowBatteryManageText3 {
            get {
                return ResourceManager.GetString("LowBatteryManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Manage the alarm on the server..
        /// </summary>
        internal static string LowBatteryManageText4 {
            get {
                return ResourceManager.GetString("LowBatteryManageText4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Battery on {0} may be low..
        /// </summary>
        internal static string LowBatteryReceivedText1 {
            get {
                return ResourceManager.GetString("LowBatteryReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik If the battery on the {0} is 0%, it will shut off in 10 hours with a tracker, 2 hours with a beacon and 1 hours with mobile..
        /// </summary>
        internal static string LowBatteryReceivedText2 {
            get {
                return ResourceManager.GetString("LowBatteryReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik manuell alarm.
        /// </summary>
        internal static string ManualAlarm {
            get {
                return ResourceManager.GetString("ManualAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been accepted and is routed to an alarm center or to defined personnel..
        /// </summary>
        internal static string ManualAlarmAcceptedText1 {
            get {
                return ResourceManager.GetString("ManualAlarmAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm indicates that the resident may need support..
        /// </summary>
        internal static string ManualAlarmAcceptedText2 {
            get {
                return ResourceManager.GetString("ManualAlarmAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident&apos;s situation must be assessed immediately..
        /// </summary>
        internal static string ManualAlarmManageText1 {
            get {
                return ResourceManager.GetString("ManualAlarmManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string ManualAlarmManageText2 {
            get {
                return ResourceManager.GetString("ManualAlarmManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In order to ensure the resident&apos;s safety the alarm situation must be reviewed without delay, knowledge of whether the alarm is genuine or mistaken..
        /// </summary>
        internal static string ManualAlarmManageText3 {
            get {
                return ResourceManager.GetString("ManualAlarmManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Resident has triggered a manual alarm..
        /// </summary>
        internal static string NoConnectionAcceptedText1 {
            get {
                return ResourceManager.GetString("NoConnectionAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been accepted, and will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string NoConnectionAcceptedText2 {
            get {
                return ResourceManager.GetString("NoConnectionAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has triggered a manual alarm and the alarm should be statused, (You can know by calling the resident in person or over the phone) whether the alarm is a corrective or a genuine alarm. If a genuine alarm, you must help the resident and get them the help they need..
        /// </summary>
        internal static string NoConnectionManageText1 {
            get {
                return ResourceManager.GetString("NoConnectionManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik If a corrective alarm, the plan is that you check the alarm button and the mobile so that they are kept and worn in the designated manner and are also supported in how to manage equipment that is to be worn or charged..
        /// </summary>
        internal static string NoConnectionManageText2 {
            get {
                return ResourceManager.GetString("NoConnectionManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik If the resident struggles with their memory, it is important to help and support them to manage the equipment so that the situation can be corrected and the alarm does not reoccur..
        /// </summary>
        internal static string NoConnectionManageText3 {
            get {
                return ResourceManager.GetString("NoConnectionManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In order to ensure the resident&apos;s safety, the alarm situation must be reviewed without delay, knowledge of whether the alarm is genuine or mistaken..
        /// </summary>
        internal static string NoConnectionManageText4 {
            get {
                return ResourceManager.GetString("NoConnectionManageText4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has triggered a manual alarm..
        /// </summary>
        internal static string NoConnectionReceivedText1 {
            get {
                return ResourceManager.GetString("NoConnectionReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been sent to the mobile and the belt at the resident! If the residents alarm button is removed, the alarm will only be sent to the mobile, if it is removed, it will only be sent to the belt..
        /// </summary>
        internal static string NoConnectionReceivedText2 {
            get {
                return ResourceManager.GetString("NoConnectionReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik no connection to device.
        /// </summary>
        internal static string NoConnectionToDevice {
            get {
                return ResourceManager.GetString("NoConnectionToDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been forwarded..
        /// </summary>
        internal static string OutsideAreaAcceptedText1 {
            get {
                return ResourceManager.GetString("OutsideAreaAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The beacon is active again outside the security area.
        /// </summary>
        internal static string OutsideAreaAcceptedText2 {
            get {
                return ResourceManager.GetString("OutsideAreaAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In this situation, the plan is to ensure that the warning {0} are treated and that the cause of no contact with the beacon is investigated..
        /// </summary>
        internal static string OutsideAreaManageText1 {
            get {
                return ResourceManager.GetString("OutsideAreaManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string OutsideAreaManageText2 {
            get {
                return ResourceManager.GetString("OutsideAreaManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik To ensure the resident&apos;s safety and ensure that the beacon is active again, outside the security area, it is important to immediately localize the cause of the outage..
        /// </summary>
        internal static string OutsideAreaManageText3 {
            get {
                return ResourceManager.GetString("OutsideAreaManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident does not get contact with the beacon..
        /// </summary>
        internal static string OutsideAreaReceivedText1 {
            get {
                return ResourceManager.GetString("OutsideAreaReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident does not get contact with all devices in the security area and must be assumed to be out of the security area..
        /// </summary>
        internal static string OutsideAreaReceivedText2 {
            get {
                return ResourceManager.GetString("OutsideAreaReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik outside security area.
        /// </summary>
        internal static string OutsideSecurityArea {
            get {
                return ResourceManager.GetString("OutsideSecurityArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik over speed.
        /// </summary>
        internal static string OverSpeed {
            get {
                return ResourceManager.GetString("OverSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm has been forwarded..
        /// </summary>
        internal static string OverSpeedAcceptedText1 {
            get {
                return ResourceManager.GetString("OverSpeedAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has triggered an alarm..
        /// </summary>
        internal static string OverSpeedAcceptedText2 {
            get {
                return ResourceManager.GetString("OverSpeedAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The alarm must be assessed and the resident meets as soon as possible..
        /// </summary>
        internal static string OverSpeedManageText1 {
            get {
                return ResourceManager.GetString("OverSpeedManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string OverSpeedManageText2 {
            get {
                return ResourceManager.GetString("OverSpeedManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Being able to quickly find out why the resident indicates with equipment of this type faster is essential for the resident&apos;s safety..
        /// </summary>
        internal static string OverSpeedManageText3 {
            get {
                return ResourceManager.GetString("OverSpeedManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Overspeed has been detected..
        /// </summary>
        internal static string OverSpeedReceivedText1 {
            get {
                return ResourceManager.GetString("OverSpeedReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Registration is carried out from a fall detector in the resident&apos;s mobile..
        /// </summary>
        internal static string OverSpeedReceivedText2 {
            get {
                return ResourceManager.GetString("OverSpeedReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik reactivared.
        /// </summary>
        internal static string Reactivated {
            get {
                return ResourceManager.GetString("Reactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm has been accepted.
        /// </summary>
        internal static string ReactivatedAcceptedText1 {
            get {
                return ResourceManager.GetString("ReactivatedAcceptedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The system was reactivated after communication with the resident beacon was missing.
        /// </summary>
        internal static string ReactivatedAcceptedText2 {
            get {
                return ResourceManager.GetString("ReactivatedAcceptedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik In this situation, the plan is to ensure that the warning {0} are treated and that the cause of no contact with the beacon is investigated..
        /// </summary>
        internal static string ReactivatedManageText1 {
            get {
                return ResourceManager.GetString("ReactivatedManageText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Alarm will be automatically deleted after {0} minutes!.
        /// </summary>
        internal static string ReactivatedManageText2 {
            get {
                return ResourceManager.GetString("ReactivatedManageText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik To safeguard the resident&apos;s safety and ensure that beacon communications are active again, it is important to immediately localize the cause of the outage..
        /// </summary>
        internal static string ReactivatedManageText3 {
            get {
                return ResourceManager.GetString("ReactivatedManageText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident does not get contact with the beacon.
        /// </summary>
        internal static string ReactivatedReceivedText1 {
            get {
                return ResourceManager.GetString("ReactivatedReceivedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident does not get contact with the beacon..
        /// </summary>
        internal static string ReactivatedReceivedText2 {
            get {
                return ResourceManager.GetString("ReactivatedReceivedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik security.
        /// </summary>
        internal static string Safety {
            get {
                return ResourceManager.GetString("Safety", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik searching.
        /// </summary>
        internal static string Searching {
            get {
                return ResourceManager.GetString("Searching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik A-head of search started for the resident..
        /// </summary>
        internal static string SearchStarted {
            get {
                return ResourceManager.GetString("SearchStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik The resident has triggered an alarm..
        /// </summary>
        internal static string SearchStartedText1 {
            get {
                return ResourceManager.GetString("SearchStartedText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik Start searching.
        /// </summary>
        internal static string SearchStartedText2 {
            get {
                return ResourceManager.GetString("SearchStartedText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som er lik smoke.
        /// </summary>
        internal static string Smoke {
            get {
                return ResourceManager.GetString("Smoke", resourceCulture);
            }
        }
    }
}
