/*
 * The start page: its two buttons each push a new page onto the navigation stack, so going back
 * returns here.
 */
namespace CheckCodeMobile;

public partial class MainPage : ContentPage
{
  public MainPage()
  {
    InitializeComponent();
  }

  private async void ScanButton_Clicked(object? sender, EventArgs e)
  {
    await Navigation.PushAsync(new ScannerPage());
  }

  private async void AboutButton_Clicked(object? sender, EventArgs e)
  {
    await Navigation.PushAsync(new AboutPage());
  }
}
