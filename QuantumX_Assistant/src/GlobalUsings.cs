// The shared library (Common) holds the program's CUtil and the property-grid helpers in SELDAVIK.Modules;
// the alias keeps CUtil apart from the device library's SELDAVIK.DeviceComponents.CUtil.
global using SELDAVIK.Modules;
global using CUtil = SELDAVIK.Modules.CUtil;
