// Stand-in for the Android phone that hosts the app, which these machines lack: it starts the app
// and plays the screen, touch and camera on the terminal. Each line read is one action: a button's
// text taps that button, `scan <code>` makes the scanner's camera see that code, `tap <text>` and
// `double-tap <text>` tap the label showing that text, `back` goes back. The end of input ends it.
// Start it with stubs/phone.sh, which starts the check-service replacement beside it.
using Phone;

PhoneHost phone = PhoneHost.Start();
Console.WriteLine(phone.Screen());
string? line;
while ((line = Console.ReadLine()) != null)
{
    string action = line.Trim();
    if (action.Length == 0)
    {
        continue;
    }
    Console.WriteLine("> " + action);
    phone.Act(action);
    // Lets what the action started (a tooltip fading in) settle before the screen is shown.
    Thread.Sleep(400);
    Console.WriteLine(phone.Screen());
}
