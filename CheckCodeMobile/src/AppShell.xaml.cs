/*
 * A Shell subclass that only loads its XAML-defined content through InitializeComponent.
 */
using Microsoft.Maui.Controls;

namespace CheckCodeMobile;

public partial class AppShell : Shell
{
  public AppShell()
  {
    InitializeComponent();
  }
}
