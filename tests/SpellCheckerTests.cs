/*
 * Runs the typo daemon on a small C# text and checks four things: which identifiers it marks, that
 * an interrupted run throws while a non-.cs file yields no result, that a rename fix rewrites both
 * the declaration and its uses, and that adding a word clears its mark.
 */
using JetBrains.Application;
using JetBrains.Application.Progress;
using JetBrains.ReSharper.Daemon;
using JetBrains.Util;
using SpellCheckerPlugin;
using Xunit;

public class SpellCheckerTests
{
  TextControl myFile = new("a.cs", "class Custmer { int totl; Custmer Make() => new(); }");

  List<HighlightingInfo> Run(bool interrupted = false)
  {
    // This stays null unless the stage invokes the callback, and the non-.cs case asserts exactly
    // that null.
    List<HighlightingInfo> marks = null;
    new TypoDaemonStageProcess(new DaemonProcess(Shell.Instance, myFile, interrupted)).Execute(result => marks = result.Highlightings);
    return marks;
  }

  [Fact]
  public void MarksMisspelledWordsOnly() => Assert.Equal(["Misspelled 'totl' in totl", "Misspelled 'Custmer' in Custmer"], Run().Select(mark => mark.Text));

  [Fact]
  public void CommitsNothingWhenInterruptedOrNotCSharp()
  {
    Assert.Throws<ProcessCancelledException>(() => Run(true));
    myFile = myFile with { Name = "a.txt" };
    Assert.Null(Run());
  }

  [Fact]
  public void RenameItemRenamesDeclarationAndUses()
  {
    // Index 1 is the Custmer mark, following the order asserted in MarksMisspelledWordsOnly.
    Run()[1].BulbItems.Single(item => item.Text.EndsWith("to Customer")).Execute(Shell.Instance, myFile);
    Assert.Equal("class Customer { int totl; Customer Make() => new(); }", myFile.Text);
  }

  [Fact]
  public void AddedWordIsNoLongerMarked()
  {
    myFile = new("a.cs", "class Shopp { }");
    Run()[0].BulbItems.Last().Execute(Shell.Instance, myFile);
    Assert.Empty(Run());
  }
}
