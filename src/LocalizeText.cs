/*
 * Fills a UI Text with a localized string when the component is enabled. The first enable of any
 * instance picks the language, from a saved PlayerPrefs override or else the system language, and
 * caches it in static state shared by every instance. Each GetTextOnRow overload then gets a table
 * singleton, finds the row for the given id, and reads the column chosen by CurrentLanguageIndex.
 * Text is set only on enable, so a later language change shows after the object is re-enabled.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class LocalizeText : MonoBehaviour
{
    public Text UIText;
    /// <summary>
    /// Static, so the language is resolved once for all instances; it is never reset here, so a
    /// PlayerPrefs change later in the run is not read.
    /// </summary>
    private static bool _updateSystemLenguage = false;
    public static SystemLanguage CurrentLenguage;
    public Google2u.Game.rowIds row;
    private void OnEnable()
    {
        if (!_updateSystemLenguage)
        {
            if (PlayerPrefs.HasKey("FORCEDLANGUAGE"))
            {
                // The stored int is cast straight to SystemLanguage, so it must hold that enum's
                // numeric value.
                CurrentLenguage = (SystemLanguage)PlayerPrefs.GetInt("FORCEDLANGUAGE");
                _updateSystemLenguage = true;

            }
            else
            {
                CurrentLenguage = Application.systemLanguage;
                _updateSystemLenguage = true;
            }
        }

        // Runs on every enable, after the language is known.
        UpdateText();
    }

    void UpdateText()
    {
        if (UIText != null)
        {
            UIText.text = GetTextOnRow(row);
        }
        else
            Debug.Log(gameObject.name);
    }
    /// <summary>
    /// Maps the cached language to a column index in the tables. Chinese and ChineseSimplified
    /// share column 5, Italian uses 9, and no case returns 8.
    /// </summary>
    public static int CurrentLanguageIndex()
    {
        switch (CurrentLenguage)
        {
            case SystemLanguage.English:

                return 0;

            case SystemLanguage.Spanish:
                return 1;

            case SystemLanguage.French:
                return 2;

            case SystemLanguage.Portuguese:
                return 3;

            case SystemLanguage.Russian:
                return 4;

            case SystemLanguage.ChineseSimplified:
                return 5;

            case SystemLanguage.Chinese:
                return 5;

            case SystemLanguage.ChineseTraditional:
                return 6;

            case SystemLanguage.Japanese:
                return 7;

            case SystemLanguage.Italian:
                return 9;


            // Any unlisted language, for example German, falls back to column 0, the English
            // column.
            default:
                return 0;

        }
    }

    /// <summary>
    /// Every overload follows the same three steps and differs only in the table type, so the
    /// rowIds enum passed in selects the table.
    /// </summary>
    public static string GetTextOnRow(Level_CactusLady.rowIds id)
    {
        Level_CactusLady instance = Level_CactusLady.Instance;
        Level_CactusLadyRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_MrMuffers.rowIds id)
    {
        Level_MrMuffers instance = Level_MrMuffers.Instance;
        Level_MrMuffersRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_Pop.rowIds id)
    {
        Level_Pop instance = Level_Pop.Instance;
        Level_PopRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_Ronk.rowIds id)
    {
        Level_Ronk instance = Level_Ronk.Instance;
        Level_RonkRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_Sheepy.rowIds id)
    {
        Level_Sheepy instance = Level_Sheepy.Instance;
        Level_SheepyRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_Toasty.rowIds id)
    {
        Level_Toasty instance = Level_Toasty.Instance;
        Level_ToastyRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_Sampson.rowIds id)
    {
        Level_Sampson instance = Level_Sampson.Instance;
        Level_SampsonRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_Dimbo.rowIds id)
    {
        Level_Dimbo instance = Level_Dimbo.Instance;
        Level_DimboRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Level_DrMeep.rowIds id)
    {
        Level_DrMeep instance = Level_DrMeep.Instance;
        Level_DrMeepRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }

    public static string GetTextOnRow(Tutorial.rowIds id)
    {
        Tutorial instance = Tutorial.Instance;
        TutorialRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
    public static string GetTextOnRow(Google2u.Game.rowIds id)
    {
        Google2u.Game instance = Google2u.Game.Instance;
        GameRow row = instance.GetRow(id);
        int index = CurrentLanguageIndex();
        return row.GetStringDataByIndex(index);
    }
}
