/*
 * Offers a quick-fix menu entry that renames a declared element to a suggested spelling by passing
 * it to the solution's CallRenameUtil component. The element and name are fixed at construction,
 * so Text describes exactly the rename that Execute starts.
 */
using JetBrains.Application;
using JetBrains.Util;
using JetBrains.ReSharper.Feature.Services.Bulbs;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.CSharp;
using JetBrains.ReSharper.Feature.Services.CSharp.QuickFixes;
using JetBrains.ReSharper.Psi;
using JetBrains.TextControl;


namespace SpellCheckerPlugin
{
    public class TypoBulbItem : IBulbItem
    {
        private readonly IDeclaredElement myElement;
        private readonly string mySuggestedName;

        public TypoBulbItem(IDeclaredElement element, string suggestedName)
        {
            myElement = element;
            mySuggestedName = suggestedName;
        }

        #region IBulbItem Implementation
        public void Execute(ISolution solution, ITextControl textControl)
        {
            // The rename helper is looked up on each call from the solution passed in.
            var renamer = solution.GetComponent<CallRenameUtil>();
            renamer.CallRename(myElement, textControl, mySuggestedName);
        }

        public string Text
        {
            // For example, ShortName "Recieve" and suggestion "Receive" give Typo in "Recieve".
            // Rename to Receive, with only the old name quoted.
            get { return string.Format("Typo in \"{0}\". Rename to {1}", myElement.ShortName, mySuggestedName);}
        }
        #endregion
    }
}
