/*
 * Shows the description of each goods group returned by CRPTGoodsGroups as a word-wrapped label in
 * a one-column grid, built in the constructor; once the page loads, a single tap on SiteLabel
 * opens that label's text through the default launcher.
 */
using CISCheck;

namespace CheckCodeMobile;

public partial class AboutPage : ContentPage
{
  public AboutPage()
  {
    InitializeComponent();
    List<string> gresult = new List<string>();
    Gr.ColumnDefinitions.Add(new ColumnDefinition());
    foreach (CRPTGoodsGroups.GoodGroup gg in CRPTGoodsGroups.GoodsGroupsNames())
    {
      gresult.Add(gg.Description);
      Gr.RowDefinitions.Add(new RowDefinition());
      Gr.Add(new Label()
      {
        Text = gg.Description,
        LineBreakMode = LineBreakMode.WordWrap
      }, 0, Gr.RowDefinitions.Count);
    }
  }

  private void ContentPage_Loaded(object sender, EventArgs e)
  {
    TapGestureRecognizer tgr = new TapGestureRecognizer
    {
      NumberOfTapsRequired = 1
    };
    tgr.Tapped += OnTapped;
    SiteLabel.GestureRecognizers.Add(tgr);
  }

  private static async void OnTapped(object sender, EventArgs e)
  {
    Label? label = sender as Label;
    ILauncher launcher = Launcher.Default;
    // The label's text is passed as the address to open, so it must hold a URI the launcher can
    // handle.
    await launcher.OpenAsync(label.Text);
  }
}
