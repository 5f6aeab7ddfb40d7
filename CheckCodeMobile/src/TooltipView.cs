/*
 * Renders a white rounded card with a purple outline and a soft shadow around a wrapping text
 * label, and fades it in and out at a given position. It starts hidden and fully transparent.
 * ShowAsync and HideAsync switch its visibility around 150 ms opacity animations.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;

namespace CheckCodeMobile
{
    public class TooltipView : ContentView
    {
        private readonly Label _label;

        public TooltipView()
        {
            this.Opacity = 0;
            this.IsVisible = false;

            _label = new Label
            {
                TextColor = Colors.Black,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Center
            };

            var borderFrame = new Border
            {
                Stroke = Color.FromArgb("#512bd4"),
                StrokeShape = new RoundRectangle
                {
                    CornerRadius = 8
                },
                BackgroundColor = Colors.White,
                Padding = 8,
                Content = _label,
                Shadow = new Shadow
                {
                    Brush = Brush.Black,
                    Offset = new Point(2, 2),
                    Radius = 6,
                    Opacity = 0.2f
                },
                HorizontalOptions = LayoutOptions.Start
            };

            // The width is 92% of the screen in device-independent units: a 1080 px display at
            // density 2.75 gives 392.7 × 0.92 ≈ 361.3.
            borderFrame.WidthRequest = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density * 0.92;

            Content = borderFrame;
        }

        public void SetText(string text)
        {
            _label.Text = text;
        }

        public async Task ShowAsync(Point position)
        {
            TranslationX = position.X;
            TranslationY = position.Y - 50;// поднимаем выше пальца

            IsVisible = true;
            // Visibility is turned on and opacity reset to 0 before fading, so each show animates
            // from fully transparent even if a hide was cut short.
            Opacity = 0;
            await this.FadeTo(1, 150, Easing.CubicOut);
        }
        public async Task HideAsync()
        {
            await this.FadeTo(0, 150, Easing.CubicIn);
            // The view is hidden only after the fade completes, so the card fades out visibly
            // instead of vanishing at once.
            IsVisible = false;
        }
    }
}
