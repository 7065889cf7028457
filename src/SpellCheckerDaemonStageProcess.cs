/*
 * Spell-checks identifier names in a C# file as a daemon stage. Execute gets the file's C# PSI
 * tree, walks every node with the recursive processor, and commits the highlightings it collected.
 * The processor splits each declared element's short name into words and checks them with the
 * shared SpellChecker component. For each unknown word it offers renames and an add-to-dictionary
 * action. Both classes watch the daemon's interrupt flag.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Progress;
using JetBrains.ReSharper.Daemon;
using JetBrains.ReSharper.Feature.Services.Bulbs;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.CSharp;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.Tree;

namespace SpellCheckerPlugin
{
  public class TypoDaemonStageProcess : IDaemonStageProcess
  {
    private readonly IDaemonProcess myDaemonProcess;

    public TypoDaemonStageProcess(IDaemonProcess daemonProcess)
    {
      myDaemonProcess = daemonProcess;
    }

    public void Execute(Action<DaemonStageResult> commiter)
    {
      var psiManager = myDaemonProcess.Solution.GetPsiServices().PsiManager;

      // The cast yields null for non-C# files, which produce no result.
      var file = psiManager.GetPsiFile(myDaemonProcess.SourceFile, CSharpLanguage.Instance) as ICSharpFile;
      if (file == null)
        return;

      var processor = new TypoRecursiveElementProcessor(myDaemonProcess);
      file.ProcessDescendants(processor);
      
      // An interrupted walk may be partial, so it throws instead of committing.
      if (myDaemonProcess.InterruptFlag) 
        throw new ProcessCancelledException();

      commiter(new DaemonStageResult(processor.Highlightings));
    }

    public IDaemonProcess DaemonProcess
    {
      get { return myDaemonProcess; }
    }
  }

  internal class TypoRecursiveElementProcessor : IRecursiveElementProcessor
  {
    [NotNull] private readonly IDaemonProcess myProcess;
    private readonly List<HighlightingInfo> myHighlightings = new List<HighlightingInfo>();

    public TypoRecursiveElementProcessor(IDaemonProcess process)
    {
      myProcess = process;
    }

    public List<HighlightingInfo> Highlightings
    {
      get { return myHighlightings; }
    }

    public bool InteriorShouldBeProcessed(ITreeNode element)
    {
      return true;
    }

    public void ProcessBeforeInterior(ITreeNode element)
    {
    }

    public void ProcessAfterInterior(ITreeNode element)
    {
      if (element is not IDeclaredElement declaredElement)
        return;

      var spellChecker = Shell.Instance.GetComponent<SpellChecker>();
      var name = declaredElement.ShortName;
      // Splits camel case: "HTTPServerName" gives "HTTP", "Server", "Name", because an uppercase
      // run stops before a capital followed by lowercase letters. Digits and underscores are
      // skipped.
      foreach (Match word in Regex.Matches(name, "[A-Z]?[a-z]+|[A-Z]+(?![a-z])"))
      {
        if (spellChecker.CheckWord(word.Value))
          continue;

        // Only all-letter suggestions are offered. Each one replaces just the misspelled word's
        // span in the full name.
        var bulbItems = new List<IBulbItem>(spellChecker.Suggest(word.Value).Where(s => s.All(char.IsLetter))
          .Select(s => new TypoBulbItem(declaredElement, name.Remove(word.Index, word.Length).Insert(word.Index, s))));
        bulbItems.Add(new AddToDictionaryBulbItem(word.Value));
        // Adds one highlighting per misspelled word, so one name can produce several.
        myHighlightings.Add(new HighlightingInfo(string.Format("Misspelled '{0}' in {1}", word.Value, name), bulbItems));
      }
    }

    public bool ProcessingIsFinished
    {
      // Ends the tree walk early once the daemon is cancelled.
      get { return myProcess.InterruptFlag; }
    }
  }
}
