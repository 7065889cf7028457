/*
 * Offers a quick-fix menu entry that adds one fixed word to the user dictionary of the shell-wide
 * SpellChecker component. The word captured at construction feeds both the menu caption and
 * Execute.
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
    internal class AddToDictionaryBulbItem : IBulbItem
    {
        private readonly string myNewWord;

        public AddToDictionaryBulbItem(string newWord)
        {
            myNewWord = newWord;
        }

        #region IBulbItem Members

        /// <summary>
        /// The solution and text control are ignored, because the dictionary lives in a shell
        /// component rather than in the solution.
        /// </summary>
        public void Execute(ISolution solution, ITextControl textControl)
        {
            // Add word to user dictionary.
            var sc = Shell.Instance.GetComponent<SpellChecker>();
            sc.AddWordToUserDict(myNewWord);
        }

        public string Text
        {
            // For example, newWord "colour" shows Add 'colour' to user dictionary.
            get { return string.Format("Add '{0}' to user dictionary", myNewWord); }
        }

        #endregion
    }
}
