/*
 * Runs a camera barcode scanner that outlines detected codes on a drawing overlay and opens a
 * results page showing the first code's value. Detection events feed the shared BarcodeDrawable
 * and a detection counter, and the counter lets only the first detection after each appearance
 * navigate. Appearing re-enables the camera and resets the drawable and the counter, while
 * disappearing turns the camera off, so returning from the results page starts a fresh scan.
 */
using BarcodeScanning;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CheckCodeMobile
{
    public partial class ScannerPage : ContentPage
    {
        private BarcodeDrawable _drawable = new();
        /// <summary>
        /// Counts detection events that carried results since the page last appeared; only the
        /// value 1 triggers navigation.
        /// </summary>
        private int _detectedres;
        private readonly List<string> qualitys = new();
        private bool IsDarkTheme()
        {
            return Application.Current.PlatformAppTheme == AppTheme.Dark;
        }

        public ScannerPage()
        {
            this.InitializeComponent();
            _detectedres = 0;
            Graphics.Drawable = _drawable;
            // Only the light theme gets the purple panel backgrounds.
            if (!IsDarkTheme())
            {
                this.ResultsPanel.BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#512bd4");
                this.ButtonsPanel.BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#512bd4");
            }
        }


        private async void CameraView_OnDetectionFinished(object? sender, OnDetectionFinishedEventArg e)
        {
            if (e.BarcodeResults.Count > 0)
            {
                // Later frames still raise the counter and refresh the outlines, but once the
                // counter passes 1 they push no further page until Appearing resets it.
                _detectedres++;
                _drawable.barcodeResults = e.BarcodeResults;
                Barcode.CaptureNextFrame = true;
                this.Graphics.Invalidate();
                
                
                if (_detectedres == 1)
                {
                    _drawable.barcodeResults = e.BarcodeResults;
                    // The set becomes a list only so element 0 can be taken, so with several codes
                    // the one shown depends on the set's enumeration order.
                    await Navigation.PushAsync(new ResultsPage(e.BarcodeResults.ToList()[0].DisplayValue));
                }
                return;
            }
        }

        private void SwitchCameraButton_Clicked(object? sender, EventArgs e)
        {
            Barcode.CameraFacing = Barcode.CameraFacing == CameraFacing.Back ? CameraFacing.Front : CameraFacing.Back;
        }

        private void TorchButton_Clicked(object? sender, EventArgs e)
        {
            Barcode.TorchOn = !Barcode.TorchOn;
        }

        protected async void ContentPage_Appearing(object? sender, EventArgs e)
        {
            await BarcodeScanning.Methods.AskForRequiredPermissionAsync();
            base.OnAppearing();
            Graphics.Invalidate();
            this.Barcode.CameraEnabled = true;
            _drawable = new BarcodeDrawable();
            Graphics.Drawable = _drawable;
            _detectedres = 0;
        }

        private void Barcode_OnImageCaptured(object? sender, OnImageCapturedEventArg e)
        {
            // The previous frame is disposed before it is replaced, so only the newest captured
            // image is held.
            _drawable.image?.Dispose();
            _drawable.image = e.Image;
            Graphics.Invalidate();
        }


        private void ContentPage_Disappearing(object? sender, EventArgs e)
        {
            base.OnDisappearing();
            this.Barcode.CameraEnabled = false;
        }

        private class BarcodeDrawable(): IDrawable
        {
            public IReadOnlySet<BarcodeResult> barcodeResults;
            public PlatformImage? image;
            
            public void Draw(ICanvas canvas, RectF dirtyRect)
            {
                if (barcodeResults is { Count: > 0 })
                {
                    canvas.StrokeSize = 15;
                    canvas.StrokeColor = Microsoft.Maui.Graphics.Color.FromArgb("#512bd4");
                    // Scaling by the inverse of the display scale divides every coordinate and the
                    // stroke width: with DisplayScale 3 a box at x=300 is drawn at x=100, and the
                    // 15-unit stroke appears as 5.
                    float scale = 1.0f / canvas.DisplayScale;
                    canvas.Scale(scale, scale);

                    foreach (BarcodeResult barcode in barcodeResults.ToList())
                    {
                        canvas.DrawRectangle(barcode.PreviewBoundingBox);
                    }
                }
            }
        }
    }
}
