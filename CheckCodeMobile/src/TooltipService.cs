/*
 * Shows a shared floating tooltip when an attached view is double-tapped, after copying that
 * view's label text to the clipboard. Init must run first to create the single TooltipView and add
 * it to the given absolute layout, and until then taps return early. Every attached target reuses
 * that one view, placed from the target's summed coordinates.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;

namespace CheckCodeMobile
{
    public static class TooltipService
    {
        private static TooltipView? _tooltip;
        private static AbsoluteLayout? _container;
        private static int _shown;

        public static void Init(AbsoluteLayout containerLayout)
        {
            _container = containerLayout;
            _tooltip = new TooltipView();

            AbsoluteLayout.SetLayoutBounds(_tooltip, new Microsoft.Maui.Graphics.Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            _container.Children.Add(_tooltip);

        }

        public static void AttachTooltip(View target, string tooltipText)
        {
            var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };

            doubleTap.Tapped += async (s, e) =>
            {
                        if (_tooltip == null || _container == null) return;

                        await Clipboard.Default.SetTextAsync((target as Label)?.Text);
                        var position = await GetElementScreenPosition(target);

                        _tooltip.SetText(tooltipText);

                        // Each tap takes a new number: tap A gets 1 and tap B gets 2 before A's
                        // delay ends, so A then reads 2 and leaves the hiding to B.
                        var shown = ++_shown;
                        await _tooltip.ShowAsync(position);
                        // The tooltip stays visible for two seconds. Overlapping double-taps reuse
                        // the same view, and only the latest one hides it.
                        await Task.Delay(2000);
                        if (shown == _shown) await _tooltip.HideAsync();
            };

            target.GestureRecognizers.Add(doubleTap);
        }

        /// <summary>
        /// Adds the X and Y of each visual ancestor to the element's own and subtracts scroll
        /// offsets: a label at Y=40 in a stack at Y=100, inside a ScrollView at Y=0 scrolled by 60,
        /// yields 80.
        /// </summary>
        private static async Task<Point> GetElementScreenPosition(View element)
        {
            await Task.Delay(10);

            double xPosition = element.X;
            double yPosition = element.Y;
            var parent = element.Parent;

            while (parent is VisualElement visualParent)
            {
                if (visualParent is ScrollView scrollView)
                {
                    xPosition -= scrollView.ScrollX;
                    yPosition -= scrollView.ScrollY;
                }
                xPosition += visualParent.X;
                yPosition += visualParent.Y;
                parent = visualParent.Parent;
            }
            return new Point(xPosition, yPosition);
        }
    }
}
