/*
 * A row with a single column holding one English string, trimmed when the row is built. The text
 * is readable through _EN, the indexer, GetStringDataByIndex(0) or GetStringData("EN"). Other
 * indexes and column names return String.Empty.
 */
using System;

namespace Google2u
{
    [Serializable]
    public class Level_ToastyRow : IGoogle2uRow
    {
	    public string _EN;

        public Level_ToastyRow(string __ID, string __EN)
        {
		    // Trim drops leading and trailing whitespace, so "Death is unescapable. " is stored as
		    // "Death is unescapable."; passing null throws NullReferenceException.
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

		    // The string switch is case-sensitive: "EN" matches, "en" and null fall to default and
		    // give String.Empty.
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
		    // For _EN "Death" the result is "{EN : Death} ", with a trailing space.
		    value += "{" + ("EN") + " : " + _EN.ToString() + "} ";

		    return value;
	    }
    }
} // Google2u
