/*
 * Stores a third character's level texts as one shared table of 35 rows, five per level for levels
 * 01 to 07. The private constructor adds them in rowIds order. The nested holder builds the single
 * instance on the first read of Instance. The four lookup methods map a rowIds value, or a name
 * parsed into one, to its ordinal and index Rows with it. Correct results depend on the enum,
 * rowNames and the Add order staying in lockstep.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Google2u
{
    public sealed class Level_Toasty : IGoogle2uDB
    {
        public enum rowIds
        {
            LevelName_01,
            LevelDescription_01,
            LevelStartDialogue_01,
            LevelLoseDialogue_01,
            LevelWinDialogue_01,
            LevelName_02,
            LevelDescription_02,
            LevelStartDialogue_02,
            LevelLoseDialogue_02,
            LevelWinDialogue_02,
            LevelName_03,
            LevelDescription_03,
            LevelStartDialogue_03,
            LevelLoseDialogue_03,
            LevelWinDialogue_03,
            LevelName_04,
            LevelDescription_04,
            LevelStartDialogue_04,
            LevelLoseDialogue_04,
            LevelWinDialogue_04,
            LevelName_05,
            LevelDescription_05,
            LevelStartDialogue_05,
            LevelLoseDialogue_05,
            LevelWinDialogue_05,
            LevelName_06,
            LevelDescription_06,
            LevelStartDialogue_06,
            LevelLoseDialogue_06,
            LevelWinDialogue_06,
            LevelName_07,
            LevelDescription_07,
            LevelStartDialogue_07,
            LevelLoseDialogue_07,
            LevelWinDialogue_07,
        }
        /// <summary>
        /// Same names as rowIds, in the same order, so rowNames[i] names Rows[i]. Edits to one list
        /// must be repeated at the same position in the other and in the constructor.
        /// </summary>
        public String[] rowNames = new String[] {
            "LevelName_01",
            "LevelDescription_01",
            "LevelStartDialogue_01",
            "LevelLoseDialogue_01",
            "LevelWinDialogue_01",
            "LevelName_02",
            "LevelDescription_02",
            "LevelStartDialogue_02",
            "LevelLoseDialogue_02",
            "LevelWinDialogue_02",
            "LevelName_03",
            "LevelDescription_03",
            "LevelStartDialogue_03",
            "LevelLoseDialogue_03",
            "LevelWinDialogue_03",
            "LevelName_04",
            "LevelDescription_04",
            "LevelStartDialogue_04",
            "LevelLoseDialogue_04",
            "LevelWinDialogue_04",
            "LevelName_05",
            "LevelDescription_05",
            "LevelStartDialogue_05",
            "LevelLoseDialogue_05",
            "LevelWinDialogue_05",
            "LevelName_06",
            "LevelDescription_06",
            "LevelStartDialogue_06",
            "LevelLoseDialogue_06",
            "LevelWinDialogue_06",
            "LevelName_07",
            "LevelDescription_07",
            "LevelStartDialogue_07",
            "LevelLoseDialogue_07",
            "LevelWinDialogue_07",
        };

        /// <summary>
        /// Public list indexed by enum ordinal. Changing its length or order from outside moves
        /// every later key onto a different text.
        /// </summary>
        public List<Level_ToastyRow> Rows = new List<Level_ToastyRow>();

        /// <summary>
        /// Every read returns the same instance, created once when NestedLevel_Toasty is first
        /// initialized.
        /// </summary>
        public static Level_Toasty Instance  
        {  
          get { return NestedLevel_Toasty.instance; }  
        }  
    
        class NestedLevel_Toasty  
        {  
            // Explicit static constructor to tell C# compiler  
            // not to mark type as beforefieldinit  
            static NestedLevel_Toasty()  
            {  
            }  
            
            /// <summary>
            /// The runtime initializes NestedLevel_Toasty once, on first use, so this constructor
            /// call and its 35 Add calls happen a single time.
            /// </summary>
            internal static readonly Level_Toasty instance = new Level_Toasty();
        }

        /// <summary>
        /// Rows 25–29 and 30–34, levels 06 and 07, hold identical texts apart from the name; they
        /// remain distinct only by position. Values ending in a space, such as "Death is
        /// unescapable. ", lose it in the row constructor's Trim.
        /// </summary>
        Level_Toasty()
        {
		    Rows.Add( new Level_ToastyRow( "LevelName_01", "Death" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_01", "Match 25 feelings. Don't match skulls!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_01", "My grandpa died..." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_01", "Loss is a part of life." ) );
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_01", "Thank you for helping me cope." ) );
		    Rows.Add( new Level_ToastyRow( "LevelName_02", "The Tombstone" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_02", "Match 50 feelings." ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_02", "I miss my grandpa." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_02", "I need to be alone now." ) );
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_02", "Grandpa would have liked you, Dr. Meep!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelName_03", "Somethin Spooky" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_03", "Match 50 feelings." ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_03", "I think my grandpa is haunting me." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_03", "Nothing can help me feel better." ) );
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_03", "Grandpa is with us, I can feel it!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelName_04", "Death World" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_04", "Match 50 feelings. Don't match skulls!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_04", "Grampa's ghost keeps whispering to me." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_04", "I can't quite make out what he's saying." ) );
		    // The escaped quotes are part of the stored text, so the win line for level 04
		    // contains literal double quotes.
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_04", "He's whispering \"You're going to die.\"" ) );
		    Rows.Add( new Level_ToastyRow( "LevelName_05", "Mega Dead" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_05", "Match 50 feelings. Don't match skulls!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_05", "I am going to die someday. I'm scared Dr.Meep." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_05", "Death is unescapable. " ) );
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_05", "I forgot my other grampa is still alive. I guess I'm totally fine now!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelName_06", "Death is coming" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_06", "Match 50 feelings. Don't match skulls!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_06", "My grandpa died." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_06", "Death is unescapable. " ) );
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_06", "I found some peace in being with you." ) );
		    Rows.Add( new Level_ToastyRow( "LevelName_07", "Death is coming" ) );
		    Rows.Add( new Level_ToastyRow( "LevelDescription_07", "Match 50 feelings. Don't match skulls!" ) );
		    Rows.Add( new Level_ToastyRow( "LevelStartDialogue_07", "My grandpa died." ) );
		    Rows.Add( new Level_ToastyRow( "LevelLoseDialogue_07", "Death is unescapable. " ) );
		    Rows.Add( new Level_ToastyRow( "LevelWinDialogue_07", "I found some peace in being with you." ) );
	    }

        
	    /// <summary>
	    /// Case-sensitive parse: "death" or "levelname_01" fail, "LevelName_01" returns Rows[0]. A
	    /// digit string like "34" maps to the last row, and "35" or higher throws
	    /// ArgumentOutOfRangeException, which the ArgumentException catch logs before null is
	    /// returned.
	    /// </summary>
	    public IGoogle2uRow GetGenRow(string in_RowString) 
	    {
		    IGoogle2uRow kRow = null;

		    try
		    {
			    kRow = Rows[(Int32)Enum.Parse(typeof(rowIds), in_RowString)];
		    }
		    catch (ArgumentException)
		    {
			    Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		    }

		    return kRow;
	    }

	    /// <summary>
	    /// Shares GetRow(rowIds)'s indexing, typed as IGoogle2uRow for code that reads rows through
	    /// column accessors only.
	    /// </summary>
	    public IGoogle2uRow GetGenRow(rowIds in_RowID) 
	    {
		    IGoogle2uRow kRow = null;
		    try
		    {
			    kRow = Rows[(Int32)in_RowID];
		    }
		    catch (KeyNotFoundException ex)
		    {
			    Debug.LogError(in_RowID + " not found: " + ex.Message);
		    }
		    return kRow;
	    }

	    /// <summary>
	    /// rowIds.LevelDescription_01 has ordinal 1, returning the "Match 25 feelings. Don't match
	    /// skulls!" row.
	    /// </summary>
	    public Level_ToastyRow GetRow(rowIds in_RowID) 
	    {
		    Level_ToastyRow kRow = null;
		    try
		    {
			    kRow = Rows[(Int32)in_RowID];
		    }
		    catch (KeyNotFoundException ex)
		    {
			    Debug.LogError(in_RowID + " not found: " + ex.Message);
		    }
		    return kRow;
	    }

	    /// <summary>
	    /// Same parsing and logging as GetGenRow(string), returning the concrete row; null means
	    /// the name or number did not resolve.
	    /// </summary>
	    public Level_ToastyRow GetRow(string in_RowString) 
	    {
		    Level_ToastyRow kRow = null;

		    try
		    {
			    kRow = Rows[(Int32)Enum.Parse(typeof(rowIds), in_RowString)];
		    }
		    catch (ArgumentException)
		    {
			    Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		    }
		    return kRow;
	    }
    }
} // Google2u
