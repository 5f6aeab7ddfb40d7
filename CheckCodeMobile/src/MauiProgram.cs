using BarcodeScanning;

namespace CheckCodeMobile;

public static class MauiProgram
{
  /// <summary>
  /// The start that the platform calls.
  /// </summary>
  public static MauiApp CreateMauiApp()
  {
    var builder = MauiApp.CreateBuilder();
    builder
      .UseMauiApp<App>()
      .UseBarcodeScanning();
    return builder.Build();
  }
}
