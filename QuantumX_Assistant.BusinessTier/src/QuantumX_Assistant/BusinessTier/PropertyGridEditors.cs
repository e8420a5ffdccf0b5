using System;
using System.ComponentModel;
using System.Drawing.Design;
using SELDAVIK.DeviceComponents;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    /// <summary>
    /// Property-grid editor that fetches a value (e.g. the measured one) through a function set by
    /// the business tier; without a function the value is not editable this way.
    /// </summary>
    internal class GetValueEditor<T> : UITypeEditor
    {
        /// <summary>Text of the editor's button.</summary>
        public static string ButtonText { get; set; }

        /// <summary>Takes the current value and the property name, returns the new value.</summary>
        public static Func<T, string, T> GetValueFunction { get; set; }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return GetValueFunction == null ? UITypeEditorEditStyle.None : UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Func<T, string, T> getValue = GetValueFunction;
            if (getValue == null || !(value is T current))
            {
                return value;
            }
            return getValue(current, context?.PropertyDescriptor?.Name);
        }
    }

    /// <summary>
    /// Measures the electrical value of the signal being edited, for the sensor adaptation.
    /// </summary>
    internal static class MeasureElectricalValueHelper
    {
        /// <summary>Takes the current value and the property name, returns the measured value.</summary>
        public static Func<double, string, double> MeasureValueFunction { get; set; }
    }

    /// <summary>
    /// Converter of an output rate in the property grid; the sample-rate domain of the edited
    /// module decides which rates exist.
    /// </summary>
    internal class SELDAVIKEditableDoubleConverterForOutputRate : DoubleConverter
    {
        public static eSampleRateDomain SampleRateDomain { get; set; }
    }
}
