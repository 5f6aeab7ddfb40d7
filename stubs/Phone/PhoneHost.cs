// Stand-in for the Android phone that hosts the app: it does the host's part and no more. It
// starts the app through MauiProgram, makes its window, plugs in the phone's browser and clipboard
// (which print what they are given) and the animation ticker, and plays screen, touch and camera.
using System.Reflection;
using System.Text;
using BarcodeScanning;
using CheckCodeMobile;
using Microsoft.Maui;
using Microsoft.Maui.Animations;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace Phone;

public class PhoneHost
{
    public Window Window { get; }
    private NavigationPage Navigation => (NavigationPage)Window.Page!;

    private PhoneHost(Window window)
    {
        Window = window;
    }

    public static PhoneHost Start()
    {
        // The platform's own setters are internal; a phone build plugs these in itself.
        typeof(Launcher).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, new object[] { new PhoneBrowser() });
        typeof(Clipboard).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, new object[] { new PhoneClipboard() });

        MauiApp mauiApp = MauiProgram.CreateMauiApp();
        var app = (Application)mauiApp.Services.GetRequiredService<IApplication>();
        var handler = new PhoneApplicationHandler();
        handler.SetMauiContext(new MauiContext(new PhoneServices(mauiApp.Services)));
        app.Handler = handler;
        return new PhoneHost((Window)((IApplication)app).CreateWindow(null));
    }

    /// <summary>
    /// The current page's title and the texts of its visible labels and buttons.
    /// </summary>
    public string Screen()
    {
        Page page = Navigation.CurrentPage;
        var screen = new StringBuilder("== " + page.Title + "\n");
        foreach (VisualElement element in Visible(page))
        {
            string? text = element switch { Label l => l.Text, Button b => "[" + b.Text + "]", _ => null };
            if (!string.IsNullOrEmpty(text))
            {
                screen.Append("  " + text + "\n");
            }
        }
        return screen.ToString();
    }

    public void Act(string line)
    {
        Page page = Navigation.CurrentPage;
        if (line == "back")
        {
            Navigation.PopAsync();
        }
        else if (line.StartsWith("scan "))
        {
            CameraView? camera = Visible(page).OfType<CameraView>().FirstOrDefault();
            if (camera == null)
            {
                Console.WriteLine("phone: no camera on this screen");
                return;
            }
            camera.See(line.Substring("scan ".Length));
        }
        else if (line.StartsWith("tap ") || line.StartsWith("double-tap "))
        {
            int taps = line.StartsWith("tap ") ? 1 : 2;
            string text = line.Substring(line.IndexOf(' ') + 1);
            Label? label = Visible(page).OfType<Label>().FirstOrDefault(l => l.Text == text);
            TapGestureRecognizer? tap = label?.GestureRecognizers.OfType<TapGestureRecognizer>()
                .FirstOrDefault(t => t.NumberOfTapsRequired == taps);
            if (tap == null)
            {
                Console.WriteLine("phone: nothing to tap there");
                return;
            }
            typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance)!
                .Invoke(tap, new object?[] { label, null });
        }
        else
        {
            Button? button = Visible(page).OfType<Button>().FirstOrDefault(b => b.Text == line);
            if (button == null)
            {
                Console.WriteLine("phone: no such button");
                return;
            }
            button.SendClicked();
        }
    }

    private static IEnumerable<VisualElement> Visible(IVisualTreeElement parent)
    {
        foreach (IVisualTreeElement child in parent.GetVisualChildren())
        {
            if (child is VisualElement element && element.IsVisible)
            {
                yield return element;
                foreach (VisualElement inner in Visible(element))
                {
                    yield return inner;
                }
            }
        }
    }
}

/// <summary>
/// The phone's browser: prints the address it is asked to open.
/// </summary>
class PhoneBrowser : ILauncher
{
    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

    public Task<bool> OpenAsync(Uri uri)
    {
        Console.WriteLine("browser: opened " + uri);
        return Task.FromResult(true);
    }

    public Task<bool> OpenAsync(OpenFileRequest request)
    {
        Console.WriteLine("browser: opened " + request.File?.FullPath);
        return Task.FromResult(true);
    }

    public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
}

/// <summary>
/// The phone's clipboard: holds the text copied and prints it.
/// </summary>
class PhoneClipboard : IClipboard
{
    private string? text;

    public bool HasText => text != null;

    public event EventHandler<EventArgs>? ClipboardContentChanged;

    public Task SetTextAsync(string? value)
    {
        text = value;
        Console.WriteLine("clipboard: copied " + value);
        ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }

    public Task<string?> GetTextAsync() => Task.FromResult(text);
}

/// <summary>
/// Gives the app the MauiContext through which animations find their ticker.
/// </summary>
class PhoneApplicationHandler : ElementHandler<IApplication, object>
{
    public PhoneApplicationHandler() : base(new PropertyMapper<IApplication, PhoneApplicationHandler>())
    {
    }

    protected override object CreatePlatformElement() => new object();
}

/// <summary>
/// The app's services, with the phone's animation ticker and main-thread dispatcher added.
/// </summary>
class PhoneServices(IServiceProvider services) : IServiceProvider
{
    private readonly IAnimationManager animations = new AnimationManager(new Ticker());
    private readonly IDispatcher dispatcher = new PhoneDispatcher();

    public object? GetService(Type serviceType) =>
        serviceType == typeof(IAnimationManager) ? animations
        : serviceType == typeof(IDispatcher) ? dispatcher
        : services.GetService(serviceType);
}

/// <summary>
/// The phone's main thread: what is dispatched to it runs at once, on the thread that asks.
/// </summary>
class PhoneDispatcher : IDispatcher
{
    public bool IsDispatchRequired => false;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => action());
        return true;
    }

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException("the phone stand-in has no timers");
}
