/*
 * Holds the SNMP object identifiers the program addresses, as static fields that other code reads
 * by name; nothing here sends a request. Each field is built once, when the class is first used,
 * by parsing its dotted string into a SharpSnmpLib ObjectIdentifier. There are three sets. The
 * first is scalars and events under the 1.3.6.1.4.1.25066 enterprise arc, plus the standard
 * snmpTrapOID.0. The second is a list under 1.3.6.1.4.1.1206.4.2 written without instance
 * suffixes. The third is an Ntcip-prefixed list of the same objects that adds .0 for scalars or .1
 * for the first table row.
 */
using CPPCli;

namespace Ntcip
{
    /// <summary>
    /// Declared with no access modifier, so the class is internal and only code in this assembly
    /// can read these fields. All fields are static initializers that run in source order when the
    /// type is initialized. If the ObjectIdentifier constructor rejected any one string, the first
    /// access to any member of the class would fail with a TypeInitializationException, not only
    /// the access to that one field.
    /// </summary>
    class OidConstants
    {
        // SNMP OID
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidModelNo = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.1.0");
        /// <summary>
        /// Device scalars under the 25066 arc take the form prefix.1.1.N.0, where N is the object's
        /// arc and the trailing 0 is the SNMP instance suffix for a scalar. For example, model name
        /// is arc 2, so its full OID is 1.3.6.1.4.1.25066.1.1.2.0.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidModelName = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.2.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidSerialNo = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.3.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidFwVersion = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.4.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidSwVersion = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.5.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidHwVersion = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.6.0");
        /// <summary>
        /// Temperature, power and voltage follow the identity fields as arcs 7, 8 and 9 of the same
        /// .1.1 branch, each with the .0 scalar suffix.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidTemperature = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.7.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidPower = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.8.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidVoltage = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.9.0");
        /// <summary>
        /// Reboot leaves the 1 to 9 run and sits at arc 100 of the same branch. In OID order it
        /// still sorts after voltage at arc 9, because arcs compare as integers rather than as
        /// text.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidRebootDevice = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.1.100.0");
        // Event
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidAlarm = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.3.1");
        /// <summary>
        /// Event objects sit under the .1.3 branch beside the .1.1 device branch, with alarm at arc
        /// 1 and relay at arc 2. They carry no .0 suffix, so each names an object or subtree rather
        /// than a scalar instance.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidRelay = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.25066.1.3.2");
        /// <summary>
        /// This is snmpTrapOID.0 from the standard SNMPv2-MIB and lies outside both enterprise
        /// arcs. In an SNMPv2 trap or inform, the varbind with this name carries the identifier of
        /// the notification being sent.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier OidSnmpTrap = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.6.3.1.1.4.1.0");
        // Kapsch 벤더별 OID
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidGlobalSetIdParameter = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.1");
        /// <summary>
        /// Every entry in this list except alarm status stops at the object arc with no instance
        /// suffix. For example, max modules here is 1.3.6.1.4.1.1206.4.2.6.1.2, which its Ntcip
        /// counterpart extends to 1.3.6.1.4.1.1206.4.2.6.1.2.0.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidGlobalMaxModules = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.2");
        /// <summary>
        /// Module entries are columns of a table whose entry node is ...6.1.3.1. The final arc, 1
        /// through 6, picks the column: number, device node, make, model, version, type. No row
        /// index is given here, while the Ntcip versions end in row 1.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidModuleNumber = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidModuleDeviceNode = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.2");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidModuleMake = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.3");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidModuleModel = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.4");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidModuleVersion = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.5");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidModuleType = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.6");
        /// <summary>
        /// The range entries under ...7.1 run from arc 1 to arc 12, and their order matches the
        /// NTCIP counterparts below one for one. If an arc is added or moved here, the
        /// matching NTCIP line has to change as well.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeMaximumPreset = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangePanLeftLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.2");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangePanRightLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.3");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangePanHomePosition = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.4");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeTrueNorthOffset = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.5");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeTiltUpLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.6");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeTiltDownLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.7");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeZoomLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.8");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeFocusLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.9");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeIrisLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.10");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeMinimumPanStepAngle = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.11");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidRangeMinimumTiltStepAngle = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.12");
        /// <summary>
        /// Timeouts form their own branch, ...7.2, with arcs 1 to 5 in the order pan, tilt, zoom,
        /// focus, iris. The position branch ...7.4 uses the same axis order, so arc N names the
        /// same axis in both branches.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidTimeoutPan = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidTimeoutTilt = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.2");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidTimeoutZoom = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.3");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidTimeoutFocus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.4");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidTimeoutIris = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.5");
        /// <summary>
        /// Preset goto and preset store are the only two arcs, 1 and 2, of branch ...7.3.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPresetGotoPosition = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.3.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPresetStorePosition = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.3.2");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPositionPan = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPositionTilt = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.2");
        /// <summary>
        /// Zoom, focus and iris lens positions continue the position branch at arcs 3, 4 and 5,
        /// after pan at 1 and tilt at 2.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPositionZoomLens = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.3");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPositionFocusLens = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.4");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidPositionIrisLens = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.5");
        /// <summary>
        /// The system branch ...7.5 groups three camera objects at arcs 1 to 3 (feature control,
        /// feature status, equipped), followed by the same three for the lens at arcs 4 to 6.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidSystemCameraFeatureControl = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidSystemCameraFeatureStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.2");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidSystemCameraEquipped = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.3");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidSystemLensFeatureControl = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.4");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidSystemLensFeatureStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.5");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidSystemLensEquipped = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.6");
        /// <summary>
        /// Unlike every other entry in this list, alarm status already ends in .0. Its dotted
        /// string is therefore identical to NtcipOidAlarmStatus below, yet the two are separate
        /// fields, so editing one leaves the other unchanged.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidAlarmStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.6.1.0");
        /// <summary>
        /// Input status is arc 1 of branch ...7.7, while output status and output control share
        /// branch ...7.8 as arcs 1 and 2.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidInputStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.7.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidOutputStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.8.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier KapschOidOutputControl = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.8.2");
        // NTCIP 표준 OID
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidGlobalSetIdParameter = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.1.0");
        /// <summary>
        /// Ntcip entries append the instance part to the same object arcs used above. Global max
        /// modules, for example, becomes ...6.1.2.0, the single instance of that scalar.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidGlobalMaxModules = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.2.0");
        /// <summary>
        /// Module columns here end in .1, the row index. Module number for row 1 is therefore
        /// 1.3.6.1.4.1.1206.4.2.6.1.3.1.1.1, and none of these fields covers any other row.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidModuleNumber = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.1.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidModuleDeviceNode = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.2.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidModuleMake = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.3.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidModuleModel = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.4.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidModuleVersion = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.5.1");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidModuleType = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.6.1.3.1.6.1");
        /// <summary>
        /// Each range entry is its unsuffixed counterpart above plus .0. For example, the zoom
        /// limit base ...7.1.8 becomes ...7.1.8.0, and maximum preset ...7.1.1 becomes ...7.1.1.0.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeMaximumPreset = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangePanLeftLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.2.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangePanRightLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.3.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangePanHomePosition = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.4.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeTrueNorthOffset = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.5.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeTiltUpLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.6.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeTiltDownLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.7.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeZoomLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.8.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeFocusLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.9.0");
        /// <summary>
        /// Iris limit at arc 10 follows focus limit at arc 9 in OID order because arcs compare as
        /// numbers. As plain text, "10" would sort before "9", so string sorting of these OIDs
        /// would not match SNMP order.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeIrisLimit = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.10.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeMinimumPanStepAngle = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.11.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidRangeMinimumTiltStepAngle = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.1.12.0");
        /// <summary>
        /// Timeouts keep the pan, tilt, zoom, focus, iris order of arcs 1 to 5, each now ending in
        /// the .0 scalar suffix.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidTimeoutPan = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidTimeoutTilt = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.2.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidTimeoutZoom = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.3.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidTimeoutFocus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.4.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidTimeoutIris = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.2.5.0");
        /// <summary>
        /// Goto and store are scalars here, at 1.3.6.1.4.1.1206.4.2.7.3.1.0 and
        /// 1.3.6.1.4.1.1206.4.2.7.3.2.0.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPresetGotoPosition = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.3.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPresetStorePosition = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.3.2.0");
        /// <summary>
        /// Position scalars mirror the timeout branch axis for axis: pan is ...7.4.1.0 where its
        /// timeout is ...7.2.1.0.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPositionPan = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPositionTilt = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.2.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPositionZoomLens = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.3.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPositionFocusLens = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.4.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidPositionIrisLens = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.4.5.0");
        /// <summary>
        /// The camera and lens system objects follow arcs 1 to 6 of branch ...7.5 as above, each
        /// with .0 appended.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidSystemCameraFeatureControl = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidSystemCameraFeatureStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.2.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidSystemCameraEquipped = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.3.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidSystemLensFeatureControl = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.4.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidSystemLensFeatureStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.5.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidSystemLensEquipped = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.5.6.0");
        /// <summary>
        /// This string matches the unsuffixed list's alarm status exactly, so it is the only object
        /// with the same OID in both lists.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidAlarmStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.6.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidInputStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.7.1.0");
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidOutputStatus = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.8.1.0");
        /// <summary>
        /// Output control, at 1.3.6.1.4.1.1206.4.2.7.8.2.0, closes the list. Output status at
        /// ...7.8.1.0 and input status at ...7.7.1.0 are scalars like the rest of this list.
        /// </summary>
        public static Lextm.SharpSnmpLib.ObjectIdentifier NtcipOidOutputControl = new Lextm.SharpSnmpLib.ObjectIdentifier("1.3.6.1.4.1.1206.4.2.7.8.2.0");
    }
}
