/*
 * Starts the app on MainPage inside a NavigationPage, which supports push navigation.
 */
namespace CheckCodeMobile;
public partial class App : Application
{

  public App()
  {
    InitializeComponent();
    MainPage = new NavigationPage(new MainPage());
  }
}
