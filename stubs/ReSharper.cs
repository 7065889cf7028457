// Stand-in for ReSharper: only what is called. Roslyn does its C# work; the shell is the solution.
#pragma warning disable CS9113
using Microsoft.CodeAnalysis;
using JetBrains.ProjectModel;
using JetBrains.TextControl;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.Application
{
  public class Shell : ISolution
  {
    public static readonly Shell Instance = new();
    public T GetComponent<T>() => Component<T>.Instance;
    static class Component<T> { public static readonly T Instance = Activator.CreateInstance<T>(); }
  }
}

namespace JetBrains.Application.Progress { public class ProcessCancelledException : Exception; }

namespace JetBrains.Application.Settings
{
  public enum SettingsStoreSerializerType { LINE_BY_LINE }
  public class SettingsKeyAttribute(Type parent, string description) : Attribute;
  public class SettingsEntryAttribute(object defaultValue, string description) : Attribute { public SettingsStoreSerializerType ValueSerializer { get; set; } }
}

namespace JetBrains.ReSharper.Settings { public class CodeInspectionSettings; }

namespace JetBrains.ProjectModel { public interface ISolution { T GetComponent<T>(); } }

namespace JetBrains.TextControl { public interface ITextControl { string Name { get; } string Text { get; set; } } }

namespace JetBrains.Util { public record TextControl(string Name, string Text) : ITextControl { public string Text { get; set; } = Text; } }

namespace JetBrains.ReSharper.Feature.Services.Bulbs
{
  public interface IBulbItem { void Execute(ISolution solution, ITextControl textControl); string Text { get; } }
}

namespace JetBrains.ReSharper.Feature.Services.CSharp.QuickFixes
{
  public class CallRenameUtil
  {
    public void CallRename(IDeclaredElement element, ITextControl textControl, string newName)
    {
      var (document, _, symbol) = (DeclaredElement)element;
      textControl.Text = Microsoft.CodeAnalysis.Rename.Renamer.RenameSymbolAsync(document.Project.Solution, symbol, new(), newName).Result.GetDocument(document.Id).GetTextAsync().Result.ToString();
    }
  }
}

namespace JetBrains.ReSharper.Psi
{
  public interface IDeclaredElement { string ShortName { get; } }
  public static class PsiExtensions { public static PsiServices GetPsiServices(this ISolution solution) => new(new()); }
  public record PsiServices(PsiManager PsiManager);
  public class PsiManager
  {
    public ITreeNode GetPsiFile(ITextControl sourceFile, CSharp.CSharpLanguage language) => sourceFile.Name.EndsWith(".cs")
      ? new CSharp.Tree.CSharpFile(new AdhocWorkspace().AddProject("p", LanguageNames.CSharp).AddDocument(sourceFile.Name, sourceFile.Text)) : null;
  }
}

namespace JetBrains.ReSharper.Psi.CSharp { public enum CSharpLanguage { Instance } }

namespace JetBrains.ReSharper.Psi.CSharp.Tree
{
  public interface ICSharpFile : ITreeNode { void ProcessDescendants(IRecursiveElementProcessor processor); }
  public record CSharpFile(Document Document) : TreeNode(Document, Document.GetSyntaxRootAsync().Result), ICSharpFile;
}

namespace JetBrains.ReSharper.Psi.Tree
{
  public interface ITreeNode;
  public interface IRecursiveElementProcessor
  {
    bool InteriorShouldBeProcessed(ITreeNode element);
    void ProcessBeforeInterior(ITreeNode element);
    void ProcessAfterInterior(ITreeNode element);
    bool ProcessingIsFinished { get; }
  }
  public record TreeNode(Document Document, SyntaxNode Node) : ITreeNode
  {
    public void ProcessDescendants(IRecursiveElementProcessor processor)
    {
      foreach (var child in Node.ChildNodes().TakeWhile(_ => !processor.ProcessingIsFinished))
      {
        var symbol = Document.GetSemanticModelAsync().Result.GetDeclaredSymbol(child);
        var element = symbol == null ? new TreeNode(Document, child) : new DeclaredElement(Document, child, symbol.Name.StartsWith('.') ? symbol.ContainingType : symbol);
        processor.ProcessBeforeInterior(element);
        if (processor.InteriorShouldBeProcessed(element)) element.ProcessDescendants(processor);
        processor.ProcessAfterInterior(element);
      }
    }
  }
  public record DeclaredElement(Document Document, SyntaxNode Node, ISymbol Symbol) : TreeNode(Document, Node), IDeclaredElement { public string ShortName => Symbol.Name; }
}

namespace JetBrains.ReSharper.Daemon
{
  public interface IDaemonProcess { ISolution Solution { get; } ITextControl SourceFile { get; } bool InterruptFlag { get; } }
  public interface IDaemonStageProcess;
  public record DaemonProcess(ISolution Solution, ITextControl SourceFile, bool InterruptFlag = false) : IDaemonProcess;
  public record HighlightingInfo(string Text, List<Feature.Services.Bulbs.IBulbItem> BulbItems);
  public record DaemonStageResult(List<HighlightingInfo> Highlightings);
}
