/*
 * Holds a second character's level texts as one shared table of 35 rows, five per level for levels
 * 01 to 07, filled once by the private constructor. The nested holder class creates the single
 * instance the first time Instance is read, and every caller then sees the same Rows list. Lookups
 * never search the text: they convert a rowIds value, or a name parsed into one, to its ordinal
 * and index Rows directly. The enum, rowNames and the Add order therefore have to match one for
 * one.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Google2u
{
    public sealed class Level_Sheepy : IGoogle2uDB
    {
        /// <summary>
        /// Ordinals run in blocks of five per level: name, description, start, lose, win.
        /// LevelDescription_07 is 5 × 6 + 1 = 31, which the constructor fills with "Match 75
        /// feelings."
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
        /// Mirrors rowIds as strings in the same order, so rowNames[i] is the key of Rows[i].
        /// Adding a level means adding five entries here, five enum members and five Add calls, all
        /// at matching positions.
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
        /// Indexed by rowIds ordinal, so its order is the contract. Any insert, remove or reorder
        /// by outside code shifts which text each key returns.
        /// </summary>
        public List<Level_SheepyRow> Rows = new List<Level_SheepyRow>();

        /// <summary>
        /// Returns the one shared table. The first read triggers NestedLevel_Sheepy's
        /// initialization, which runs the constructor once.
        /// </summary>
        public static Level_Sheepy Instance  
        {  
          get { return NestedLevel_Sheepy.instance; }  
        }  
    
        class NestedLevel_Sheepy  
        {  
            // Explicit static constructor to tell C# compiler  
            // not to mark type as beforefieldinit  
            static NestedLevel_Sheepy()  
            {  
            }  
            
            /// <summary>
            /// Created during NestedLevel_Sheepy's type initialization, which the runtime performs
            /// once, on that class's first use.
            /// </summary>
            internal static readonly Level_Sheepy instance = new Level_Sheepy();
        }

        /// <summary>
        /// Levels 05 and 06 share their name, description, start and lose texts but are separate
        /// rows at ordinals 20–24 and 25–29. Only the win dialogue differs, so comparing text
        /// cannot tell the levels apart, but position can.
        /// </summary>
        Level_Sheepy()
        {
		    Rows.Add( new Level_SheepyRow( "LevelName_01", "Pizza is my Friend" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_01", "Match 50 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_01", "Sorry I'm late! I just couldn't get away from lunch, you know how it is." ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_01", "Oh no, I forgot my leftovers in the car!" ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_01", "Gotta run! I've got an early dinner date." ) );
		    Rows.Add( new Level_SheepyRow( "LevelName_02", "Cheese and Crackers" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_02", "Match 50 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_02", "Mmm! Free cheese for your patients? I'm impressed!" ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_02", "Well at least I got a snack out of that session." ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_02", "Do you mind if I save some of these for later?" ) );
		    Rows.Add( new Level_SheepyRow( "LevelName_03", "Bread is Life" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_03", "Match 75 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_03", "Have you tried the this new tripple loaf bread?" ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_03", "When I eat bread I feel a dull doughy pain in my heart." ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_03", "Maybe bread isn't the solution to my problems. Maybe bread is causing my problems." ) );
		    Rows.Add( new Level_SheepyRow( "LevelName_04", "Carbo Bliss" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_04", "Match 75 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_04", "I tried skipping breakfast today, it's not going well." ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_04", "I can't take it. I'm going to go mainline some cookies." ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_04", "I appologize again for biting your other patient. I was hangry." ) );
		    Rows.Add( new Level_SheepyRow( "LevelName_05", "Food + Feelings" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_05", "Match 100 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_05", "I eat when I'm sad and I'm sad so I'm eating." ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_05", "Only brunch can help me now." ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_05", "I'm going back to the diet of my ancestors: All rock and grass." ) );
		    Rows.Add( new Level_SheepyRow( "LevelName_06", "Food + Feelings" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_06", "Match 100 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_06", "I eat when I'm sad and I'm sad so I'm eating." ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_06", "Only brunch can help me now." ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_06", "Thank you Dr.Meep you've helped me face my carb demons." ) );
		    Rows.Add( new Level_SheepyRow( "LevelName_07", "Snack Time" ) );
		    Rows.Add( new Level_SheepyRow( "LevelDescription_07", "Match 75 feelings." ) );
		    Rows.Add( new Level_SheepyRow( "LevelStartDialogue_07", "I eat when I'm sad and I'm sad so I'm eating." ) );
		    Rows.Add( new Level_SheepyRow( "LevelLoseDialogue_07", "I'm going to buy some cookies." ) );
		    Rows.Add( new Level_SheepyRow( "LevelWinDialogue_07", "Thank you for being with me." ) );
	    }

        
	    /// <summary>
	    /// Enum.Parse matches names case-sensitively and also accepts digit strings, so "31"
	    /// returns the same row as "LevelDescription_07". An unknown name, null, or a number at or
	    /// above 35 each raises an ArgumentException or subclass. The catch logs it and the method
	    /// returns null.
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
	    /// Same lookup as GetRow(rowIds) but typed as IGoogle2uRow, for callers that only use the
	    /// column accessors.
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
	    /// Example: rowIds.LevelName_03 has ordinal 10, and Rows[10] is the "Bread is Life" row.
	    /// </summary>
	    public Level_SheepyRow GetRow(rowIds in_RowID) 
	    {
		    Level_SheepyRow kRow = null;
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
	    /// Same parse and failure handling as GetGenRow(string), returning the concrete row so _EN
	    /// can be read directly; a null result means the name did not resolve.
	    /// </summary>
	    public Level_SheepyRow GetRow(string in_RowString) 
	    {
		    Level_SheepyRow kRow = null;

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
