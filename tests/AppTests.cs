using CheckCodeMobile;
using CISCheck;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Phone;
using Xunit;

namespace Tests;

/// <summary>
/// The app as the phone runs it: started through MauiProgram on the phone stand-in, which plays
/// the touches and the camera, with the check-service replacement behind CRPT_CHECK_URL.
/// </summary>
public class AppTests
{
    private readonly PhoneHost phone;
    private NavigationPage Navigation => (NavigationPage)phone.Window.Page;

    public AppTests()
    {
        _ = CheckServiceStandIn.Url;
        phone = PhoneHost.Start();
    }

    [Fact]
    public void App_StartsOnMainPageWhoseButtonsOpenScannerAndAbout()
    {
        Assert.IsType<MainPage>(Navigation.CurrentPage);

        phone.Act("Сканировать код");
        Assert.IsType<ScannerPage>(Navigation.CurrentPage);

        phone.Act("back");
        phone.Act("О программе");
        Assert.IsType<AboutPage>(Navigation.CurrentPage);
    }

    [Fact]
    public void Detection_OpensResultsFilledFromTheService()
    {
        phone.Act("Сканировать код");
        var scanner = (ScannerPage)Navigation.CurrentPage;
        phone.Act("scan " + CISCheckTests.TobaccoCode);

        Assert.False(scanner.FindByName<BarcodeScanning.CameraView>("Barcode").CameraEnabled);
        ResultsPage results = Assert.IsType<ResultsPage>(Navigation.CurrentPage);
        Assert.Equal("Сигареты «Северные» синие, 20 шт.", Text(results, "ProdName"));
        Assert.Equal("Табачная продукция", Text(results, "TGName"));
        // The excise label joins the code 450 with its CCExciseInfo description.
        Assert.Equal("450 Сигареты", Text(results, "Excise"));
        Assert.Equal("В обороте", Text(results, "Status"));
    }

    [Fact]
    public void Results_TakeTheStatusFromAlcoholDataOrTheGroupBlock()
    {
        // The alcohol code has only an alcoholData block, which goodData ignores, so its sold
        // status must come from alcoholData; the milk code's status comes from its group block.
        Assert.Equal("Выбыл из оборота. Продан", Text(new ResultsPage("010460000000003521Alc777793Zz99"), "Status"));
        Assert.Equal("Эмитирован. Получен (нанесен)", Text(new ResultsPage(CISCheckTests.MilkCode), "Status"));
    }

    [Fact]
    public void Results_ShowNotFoundAndServiceErrors()
    {
        var notFound = new ResultsPage(CISCheckTests.UnknownCode);
        // For a code the service does not know, the product fields stay hidden and GenOutput's
        // not-found label is added to MainLayout.
        Assert.False(notFound.FindByName<Label>("ProdName").IsVisible);
        Assert.Contains("Код не найден в ГИС МТ",
            notFound.FindByName<VerticalStackLayout>("MainLayout").Children.OfType<Label>().Select(l => l.Text));

        Environment.SetEnvironmentVariable("CRPT_CHECK_URL", CheckServiceStandIn.Url.Replace("/mobile/check", "/none"));
        try
        {
            var error = new ResultsPage(CISCheckTests.TobaccoCode);
            Assert.StartsWith("Ошибка получения информации: ", Text(error, "ShortDesc"));
            Assert.False(error.FindByName<Label>("ProdName").IsVisible);
        }
        finally
        {
            // Restored in finally because the variable is process-wide and read on every request;
            // left pointing at /none, every later request would fail.
            Environment.SetEnvironmentVariable("CRPT_CHECK_URL", CheckServiceStandIn.Url);
        }
    }

    [Fact]
    public void DoubleTapOnAValue_CopiesIt()
    {
        phone.Act("Сканировать код");
        phone.Act("scan " + CISCheckTests.TobaccoCode);

        // Fires the recognizer on the group-name label that needs two taps; a single tap would
        // find no matching recognizer.
        phone.Act("double-tap Табачная продукция");

        // PhoneClipboard's GetTextAsync completes at once, so .Result does not block.
        Assert.Equal("Табачная продукция", Clipboard.Default.GetTextAsync().Result);
    }

    [Fact]
    public void About_ListsEveryGoodsGroupAndOpensTheSiteOnATap()
    {
        phone.Act("О программе");
        var about = (AboutPage)Navigation.CurrentPage;
        // The grid's first label is skipped; the remaining labels must match every group
        // description, in GoodsGroupsNames order.
        Assert.Equal(CRPTGoodsGroups.GoodsGroupsNames().Select(g => g.Description),
            about.FindByName<Grid>("Gr").Children.OfType<Label>().Skip(1).Select(l => l.Text));

        // PhoneBrowser only prints the address it opens, so the console is captured to see it and
        // restored even if the tap throws.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            phone.Act("tap https://vendor.example/checkcodemobile");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("browser: opened https://vendor.example/checkcodemobile", printed.ToString());
    }

    private static string Text(Page page, string name) => page.FindByName<Label>(name).Text;
}
