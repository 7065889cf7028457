using WeCantSpell.Hunspell;

namespace SpellCheckerPlugin
{
  // Shell component: the en_US dictionary shipped beside the plug-in and the user dictionary.
  public class SpellChecker
  {
    private readonly WordList myWordList = WordList.CreateFromFiles(System.AppContext.BaseDirectory + "en_US.dic");
    private readonly Settings mySettings = new Settings { InternalDic = [] };

    public bool CheckWord(string word) => mySettings.InternalDic.Contains(word) || myWordList.Check(word);

    public IEnumerable<string> Suggest(string word) => myWordList.Suggest(word);

    public void AddWordToUserDict(string word) => mySettings.InternalDic.Add(word);
  }
}
