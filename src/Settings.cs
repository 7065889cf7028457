/*
 * Declares a settings key under the code inspection settings that holds the spell checker's
 * internal dictionary.
 */
using System.Collections.Generic;
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Settings;

namespace SpellCheckerPlugin
{
  [SettingsKey(typeof (CodeInspectionSettings), "Spell checker options")]
  public class Settings
  {
    /// <summary>
    /// Serialized one word per line.
    /// </summary>
    [SettingsEntry("", "Internal dictionary", ValueSerializer = SettingsStoreSerializerType.LINE_BY_LINE)]
    public List<string> InternalDic { get; set; }
  }
}
