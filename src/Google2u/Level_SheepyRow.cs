/*
 * A row with a single column holding one trimmed English string. The text is read through _EN, the
 * indexer, GetStringDataByIndex(0) or GetStringData("EN"). Any other index or column name gives
 * String.Empty.
 */
using System;

namespace Google2u
{
    [Serializable]
    public class Level_SheepyRow : IGoogle2uRow
    {
	    public string _EN;

        public Level_SheepyRow(string __ID, string __EN)
        {
		    // Trim removes surrounding whitespace, so " text " is stored as "text"; a null text
		    // throws NullReferenceException here.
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

		    // Index 0 is the only column; 1 or −1 fall to default and return String.Empty rather
		    // than throwing.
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
		    // For _EN "Snack Time" this yields "{EN : Snack Time} ", trailing space included.
		    value += "{" + ("EN") + " : " + _EN.ToString() + "} ";

		    return value;
	    }
    }
} // Google2u
