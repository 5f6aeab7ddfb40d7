/*
 * Extends the standard label with a bindable string property, RawText, stored apart from Text; no
 * change callback is registered, so setting it changes nothing this class displays by itself.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using BarcodeScanning;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Devices;

namespace CheckCodeMobile
{
    public class SmartLabel : Label
    {
        public static readonly BindableProperty RawTextProperty =BindableProperty.Create(
            nameof(RawText),
            typeof(string),
            typeof(SmartLabel),
            propertyChanged: null);

        public string RawText
        {
            get => (string)GetValue(RawTextProperty);
            set => SetValue(RawTextProperty, value);
        }
    }
}
