/*
 * A row with a single column wrapping one trimmed English string. The indexer and
 * GetStringDataByIndex take column 0, and GetStringData takes column "EN"; both return the same
 * text. Any other index or name yields String.Empty.
 */
using System;

namespace Google2u
{
    [Serializable]
    public class TutorialRow : IGoogle2uRow
    {
	    public string _EN;

        public TutorialRow(string __ID, string __EN)
        {
		    // Whitespace around the text is trimmed once here; a null argument throws
		    // NullReferenceException before the row exists.
		    _EN = __EN.Trim();
        }

	    #region IGoogle2uRow
        public System.Int32 Length
        {
            get {  return 1; }
        }

        public System.String this[System.Int32 i] {
            get { return GetStringDataByIndex(i); }
        }

        /// <summary>
        /// Only index 0 has data, matching Length of 1; out-of-range indexes return String.Empty
        /// instead of throwing.
        /// </summary>
        public String GetStringDataByIndex( Int32 index )
        {
		    System.String value = System.String.Empty;

		    switch( index )
		    {
		    case 0:	// EN
			    value = _EN.ToString();
			    break;
		    default:
			    break;
		    }

		    return value;
	    }
	    
        public String GetStringData( String colID )
        {
		    System.String value = System.String.Empty;

		    switch( colID )
		    {
		    case "EN":
			    value = _EN.ToString();
			    break;
		    default:
			    break;
		    }

		    return value;
	    }

	    #endregion // IGoogle2uRow
	    
        public override string ToString()
        {
		    System.String value = System.String.Empty;
		    // For _EN "Hello" this yields "{EN : Hello} ", ending in a space.
		    value += "{" + ("EN") + " : " + _EN.ToString() + "} ";

		    return value;
	    }
    }
} // Google2u
