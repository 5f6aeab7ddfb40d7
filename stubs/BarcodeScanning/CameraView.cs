// Stand-in for the camera barcode-scanning package, which NuGet doesn't serve here. The camera is
// a device: this view shows nothing and decodes no image. The phone stand-in hands it the code
// that the camera sees through See, and it reports that code as a detection, as the camera would.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Hosting;

namespace BarcodeScanning;

public enum CaptureQuality { Medium }

public enum BarcodeFormat { DataMatrix }

public enum CameraFacing { Back, Front }

public class CameraView : View
{
    public CaptureQuality CaptureQuality { get; set; }
    public bool ForceInverted { get; set; }
    public bool TapToFocusEnabled { get; set; }
    public BarcodeFormat BarcodeSymbologies { get; set; }
    public bool AimMode { get; set; }
    public CameraFacing CameraFacing { get; set; }
    public bool TorchOn { get; set; }
    public bool CameraEnabled { get; set; }
    public bool CaptureNextFrame { get; set; }

    public event EventHandler<OnDetectionFinishedEventArg>? OnDetectionFinished;
#pragma warning disable CS0067 // a captured frame is an image, which the stand-in camera has none of
    public event EventHandler<OnImageCapturedEventArg>? OnImageCaptured;
#pragma warning restore CS0067

    /// <summary>
    /// The camera sees code; while the camera is on, it reports it as the one barcode detected.
    /// </summary>
    public void See(string code)
    {
        if (CameraEnabled)
        {
            var results = new HashSet<BarcodeResult> { new BarcodeResult { DisplayValue = code } };
            OnDetectionFinished?.Invoke(this, new OnDetectionFinishedEventArg { BarcodeResults = results });
        }
    }
}

public class BarcodeResult
{
    public string DisplayValue { get; init; } = "";
    public RectF PreviewBoundingBox { get; init; }
}

public class OnDetectionFinishedEventArg : EventArgs
{
    public IReadOnlySet<BarcodeResult> BarcodeResults { get; init; } = new HashSet<BarcodeResult>();
}

public class OnImageCapturedEventArg : EventArgs
{
    public PlatformImage? Image { get; init; }
}

public static class Methods
{
    /// <summary>
    /// The stand-in phone grants the camera permission.
    /// </summary>
    public static Task<bool> AskForRequiredPermissionAsync() => Task.FromResult(true);
}

public static class BarcodeScanningExtensions
{
    /// <summary>
    /// The stand-in camera view needs no handler to register.
    /// </summary>
    public static MauiAppBuilder UseBarcodeScanning(this MauiAppBuilder builder) => builder;
}
