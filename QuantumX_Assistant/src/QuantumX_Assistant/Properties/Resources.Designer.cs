//------------------------------------------------------------------------------
// The main program's resources, in the form the resource designer writes: strings and images
// (every image is the blank placeholder of Resources.resx).
//------------------------------------------------------------------------------

namespace SELDAVIK.QuantumX_Assistant.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap A {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("A", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap AIn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AIn", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap AssignSignalReference {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AssignSignalReference", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap AssignSignalReference24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AssignSignalReference24", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap AssignSignalReferenceReset24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AssignSignalReferenceReset24", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Autocalibration {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Autocalibration", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap BackgroundImage {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BackgroundImage", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Backup_24x24 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Backup_24x24", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap CANIn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CANIn", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap CX_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CX_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_checked {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_checked", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_checked13 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_checked13", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_checked_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_checked_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_checked_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_checked_pressed", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_indeterminate13 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_indeterminate13", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_minus {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_minus", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_minus_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_minus_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_minus_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_minus_pressed", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_plus {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_plus", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_plus_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_plus_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_plus_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_plus_pressed", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_unchecked {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_unchecked", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_unchecked13 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_unchecked13", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_unchecked_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_unchecked_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_unchecked_gray13 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_unchecked_gray13", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Checkbox_black_unchecked_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Checkbox_black_unchecked_pressed", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Clock {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Clock", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ClockEdit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ClockEdit", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ColorScheme {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ColorScheme", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Connect {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Connect", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectQuery {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConnectQuery", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ConnectQuery1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConnectQuery1", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ContactUs {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ContactUs", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Copy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Copy", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DigitalIO {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DigitalIO", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DigitalIn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DigitalIn", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DigitalOut {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DigitalOut", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DigitalOut_Clear {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DigitalOut_Clear", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap DigitalOut_Set {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DigitalOut_Set", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Disconnect {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Disconnect", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Edit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Edit", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap EditAdaptation {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EditAdaptation", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap EditSpecialParameters {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EditSpecialParameters", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Empty_14x14 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Empty_14x14", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Empty_14x14_grey {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Empty_14x14_grey", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap EtherCATArrows {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EtherCATArrows", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap EtherCATArrows16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EtherCATArrows16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Expand {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Expand", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Expand2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Expand2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ExpandCollapse {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ExpandCollapse", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ExpandCollapse2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ExpandCollapse2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap FCS_MXAssistant_359x138_v2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FCS_MXAssistant_359x138_v2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap FindDuplicates {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FindDuplicates", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap FirewireTest16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FirewireTest16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap FirewireTest64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FirewireTest64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Firmwareupdate64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Firmwareupdate64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap FlashLED {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FlashLED", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Fx {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Fx", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap IN {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IN", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap IO_LimitValues {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IO_LimitValues", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap IP {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IP", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap IRIG {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("IRIG", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ISO {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ISO", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ISOoff {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ISOoff", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Info {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Info", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Info2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Info2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_Empty_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_Empty_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_NOK_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_NOK_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_OK_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_OK_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_Overflow_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_Overflow_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_Test_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_Test_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_empty_green_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_empty_green_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_green_14x14 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_green_14x14", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_green_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_green_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap LED_yellow_18x18 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LED_yellow_18x18", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Lock {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lock", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap MXFS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MXFS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap MXFS_Autoscan {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MXFS_Autoscan", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap MXFS_EditBands {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MXFS_EditBands", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap MX_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MX_16x16", resourceCulture)));
            }
        }
        
        internal static string Not_editable_because_the_physical_unit_is_user_defined {
            get {
                return ResourceManager.GetString("Not_editable_because_the_physical_unit_is_user_defined", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Open {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Open", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Open64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Open64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Overflow_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Overflow_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Palette {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Palette", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Paste16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Paste16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Peak {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Peak", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Pressure {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Pressure", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PreviewDiagram64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PreviewDiagram64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PrintDiagram64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrintDiagram64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ProfinetLogo16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ProfinetLogo16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Question {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Question", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Question2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Question2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_black_checked {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Radio_black_checked", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_black_checked_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Radio_black_checked_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_black_checked_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Radio_black_checked_pressed", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_black_unchecked {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Radio_black_unchecked", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_black_unchecked_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Radio_black_unchecked_gray", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Radio_black_unchecked_pressed {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Radio_black_unchecked_pressed", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Reboot64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Reboot64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Redirect {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Redirect", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap RibbonExpand {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RibbonExpand", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap RibbonShrink {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RibbonShrink", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Save {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Save", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Save64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Save64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SaveCAN {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SaveCAN", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SaveCAN64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SaveCAN64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SaveDiagram {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SaveDiagram", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SaveDiagram64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SaveDiagram64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SaveScopeData {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SaveScopeData", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SaveScopeData64 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SaveScopeData64", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Search {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Search", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SearchComputerl {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SearchComputerl", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SensorAssign {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SensorAssign", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ShowLog {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShowLog", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ShowLog3_next {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShowLog3_next", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ShowLog3_prev {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShowLog3_prev", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SignalGenerator {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SignalGenerator", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SizeBigger {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SizeBigger", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap SizeSmaller {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SizeSmaller", resourceCulture)));
            }
        }
        
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_Editor {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_Editor", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_choosing {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_choosing", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_Busy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_Busy", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_NC {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_NC", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_NOK {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_NOK", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_OK {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_OK", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_PAbove {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_PAbove", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_if_available_PBelow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_if_available_PBelow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_read {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_read", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_Busy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_Busy", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_NC {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_NC", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_NOK {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_NOK", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_OK {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_OK", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_PAbove {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_PAbove", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_required_PBelow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_required_PBelow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_virtual {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_virtual", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TEDS_write {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TEDS_write", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TID_only {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TID_only", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TID_only_NC {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TID_only_NC", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TreeView {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TreeView", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap TreeViewDisabled {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TreeViewDisabled", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap USA {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("USA", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Voltage16_new {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Voltage16_new", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap WebDownloadQX {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("WebDownloadQX", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap WebInfoQX {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("WebInfoQX", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap WebInfoSXR {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("WebInfoSXR", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap World {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("World", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap X2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("X2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap XCP_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("XCP_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Zeroing {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Zeroing", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ZeroingOnInhibited {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ZeroingOnInhibited", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap asterisk {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("asterisk", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap black {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("black", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap blue {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("blue", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap can {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("can", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap computer {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("computer", resourceCulture)));
            }
        }
        
        internal static string eOpticalChannelGridCol_DetectionRange {
            get {
                return ResourceManager.GetString("eOpticalChannelGridCol_DetectionRange", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap popUp {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("popUp", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap silver {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("silver", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap teds_scan_16x16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("teds_scan_16x16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap test {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("test", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap vbInformation {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vbInformation", resourceCulture)));
            }
        }
    }
}
