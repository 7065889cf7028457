// The start: ReSharper's part, on FILE as the README says.
using JetBrains.Application;
using JetBrains.ReSharper.Daemon;
using JetBrains.Util;
using SpellCheckerPlugin;

var textControl = new TextControl(args[0], File.ReadAllText(args[0]));
List<Action> Listing(TextWriter output)
{
  List<Action> fixes = [];
  new TypoDaemonStageProcess(new DaemonProcess(Shell.Instance, textControl)).Execute(result => result.Highlightings.ForEach(mark =>
  {
    output.WriteLine(mark.Text);
    mark.BulbItems.ForEach(item => { fixes.Add(() => item.Execute(Shell.Instance, textControl)); output.WriteLine($"  {fixes.Count}. {item.Text}"); });
  }));
  return fixes;
}
Listing(Console.Out);
if (args.Length == 1) return;
// Numbers pick one-based fixes from a fresh listing of the current text.
foreach (var number in args[1..]) Listing(TextWriter.Null)[int.Parse(number) - 1]();
File.WriteAllText(args[0], textControl.Text);
Listing(Console.Out);
