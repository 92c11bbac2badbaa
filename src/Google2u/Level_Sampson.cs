/*
 * Holds one character's level texts as a single shared, in-memory table of 25 rows, five per level
 * for levels 01 to 05. The private constructor fills Rows once, and the nested holder creates that
 * one instance on the first read of Instance. Every lookup turns a rowIds value, or a string
 * parsed into one, into its ordinal and indexes Rows with it. For that to work, the enum, rowNames
 * and the order of the Add calls must stay aligned.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Google2u
{
    public sealed class Level_Sampson : IGoogle2uDB
    {
        /// <summary>
        /// Each member's ordinal is its row's position in Rows. Level N starts at 5 × (N − 1),
        /// followed by description, start, lose and win, so LevelWinDialogue_04 is 5 × 3 + 4 = 19.
        /// </summary>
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
        }
        /// <summary>
        /// Holds the rowIds names as strings in the same order, so rowNames[i] names the row at
        /// Rows[i]; a new row needs an entry here at the same position.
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
        };

        /// <summary>
        /// Public and mutable: inserting or removing a row shifts every later index, after which
        /// lookups by rowIds return the wrong text.
        /// </summary>
        public List<Level_SampsonRow> Rows = new List<Level_SampsonRow>();

        /// <summary>
        /// The first read creates the instance, and every later read returns that same object, so
        /// all callers share one Rows list.
        /// </summary>
        public static Level_Sampson Instance  
        {  
          get { return NestedLevel_Sampson.instance; }  
        }  
    
        class NestedLevel_Sampson  
        {  
            // Explicit static constructor to tell C# compiler  
            // not to mark type as beforefieldinit  
            static NestedLevel_Sampson()  
            {  
            }  
            
            /// <summary>
            /// Built when NestedLevel_Sampson is first touched, which within the shown class
            /// happens only through Instance, so the constructor's 25 Add calls run once.
            /// </summary>
            internal static readonly Level_Sampson instance = new Level_Sampson();
        }

        /// <summary>
        /// Rows are added strictly in rowIds order. A lookup finds a row by its position alone, so
        /// moving a line here changes which text a key returns.
        /// </summary>
        Level_Sampson()
        {
		    Rows.Add( new Level_SampsonRow( "LevelName_01", "Life is Sadness" ) );
		    Rows.Add( new Level_SampsonRow( "LevelDescription_01", "Match 50 feelings." ) );
		    Rows.Add( new Level_SampsonRow( "LevelStartDialogue_01", "Sadness is the only thing that makes sense to me." ) );
		    Rows.Add( new Level_SampsonRow( "LevelLoseDialogue_01", "Existance is sadness." ) );
		    Rows.Add( new Level_SampsonRow( "LevelWinDialogue_01", "...Thank you for giving me this moment of clarity." ) );
		    Rows.Add( new Level_SampsonRow( "LevelName_02", "Life is Wonderful" ) );
		    Rows.Add( new Level_SampsonRow( "LevelDescription_02", "Match 50 feelings." ) );
		    Rows.Add( new Level_SampsonRow( "LevelStartDialogue_02", "I am so happy today! Aren't we lucky to be alive?" ) );
		    Rows.Add( new Level_SampsonRow( "LevelLoseDialogue_02", "That's ok! Nothing will stop me!" ) );
		    Rows.Add( new Level_SampsonRow( "LevelWinDialogue_02", "There's nothing wrong with me! You're killing my buzz Dr Meep!" ) );
		    Rows.Add( new Level_SampsonRow( "LevelName_03", "Tears" ) );
		    Rows.Add( new Level_SampsonRow( "LevelDescription_03", "Match 50 feelings." ) );
		    Rows.Add( new Level_SampsonRow( "LevelStartDialogue_03", "I cried five times today." ) );
		    Rows.Add( new Level_SampsonRow( "LevelLoseDialogue_03", "I'm not afraid to cry." ) );
		    Rows.Add( new Level_SampsonRow( "LevelWinDialogue_03", "Perhaps, there is beauty in tears." ) );
		    Rows.Add( new Level_SampsonRow( "LevelName_04", "Happy Crying" ) );
		    Rows.Add( new Level_SampsonRow( "LevelDescription_04", "Match 50 feelings." ) );
		    Rows.Add( new Level_SampsonRow( "LevelStartDialogue_04", "Everything is amazing isn't it?! I stayed up all night making art and crying it was so fun!" ) );
		    Rows.Add( new Level_SampsonRow( "LevelLoseDialogue_04", "This means everything. I'm crushed." ) );
		    Rows.Add( new Level_SampsonRow( "LevelWinDialogue_04", "This is the story of my life. It's amazing." ) );
		    Rows.Add( new Level_SampsonRow( "LevelName_05", "Meditation" ) );
		    Rows.Add( new Level_SampsonRow( "LevelDescription_05", "Match 75 feelings." ) );
		    Rows.Add( new Level_SampsonRow( "LevelStartDialogue_05", "If I can only stop and look within myself..." ) );
		    Rows.Add( new Level_SampsonRow( "LevelLoseDialogue_05", "Nope, can't do it. I guess I'll just sink back into depression..." ) );
		    Rows.Add( new Level_SampsonRow( "LevelWinDialogue_05", "Don't hate the arising of thoughts or stop the thoughts that do arise. Ohm..." ) );
	    }

        
	    /// <summary>
	    /// Enum.Parse is case-sensitive here, so "levelname_01" fails while "LevelName_01" gives
	    /// row 0, and a digit string such as "3" parses to ordinal 3. An unknown name, a null
	    /// argument and an index past the last row all throw subclasses of ArgumentException, so
	    /// the catch logs each of them and null is returned.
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
	    /// Returns the same object as GetRow(rowIds), typed as IGoogle2uRow, using the enum's
	    /// ordinal directly as the index.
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
	    /// Casts the enum to its ordinal and indexes Rows, so GetRow(rowIds.LevelName_02) returns
	    /// Rows[5], the "Life is Wonderful" row.
	    /// </summary>
	    public Level_SampsonRow GetRow(rowIds in_RowID) 
	    {
		    Level_SampsonRow kRow = null;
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
	    /// Parses the name the same way as GetGenRow(string) but returns the concrete row type; on
	    /// failure it logs and returns null, so callers must check before reading _EN.
	    /// </summary>
	    public Level_SampsonRow GetRow(string in_RowString) 
	    {
		    Level_SampsonRow kRow = null;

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
