/*
 * Holds the English text for one character's five levels as a fixed in-memory table. One
 * Level_CactusLady object is built the first time Instance is read. Its constructor fills Rows
 * with one Level_CactusLadyRow per key, in the same order as the rowIds enum and the rowNames
 * array. Lookups turn a rowIds value, or its name as a string, into an ordinal and use that number
 * as a list index, so the row order and the enum order must stay aligned. Each row exposes its
 * single EN column by index, by column name or as a debug string.
 */
namespace Google2u {
using System;
using UnityEngine;
using System.Collections; // required for Coroutines
using System.Collections.Generic;
[System.Serializable]
         public class Level_CactusLadyRow : IGoogle2uRow 
         {
            ///////////////////////////////////////////////////////
            // data as stored in the spreadsheet / CSV / Google2u
            ///////////////////////////////////////////////////////

            public string _EN;


            /// <summary>
            /// The ID argument is not stored, so a row does not know its own key; it is found only
            /// by its position in Rows. Trim removes leading and trailing whitespace from the text,
            /// and a null text would throw NullReferenceException here.
            /// </summary>
            public Level_CactusLadyRow( string __ID, string __EN)
            {
    
            _EN = __EN.Trim();
    
            return;
            }


            /// <summary>
            /// Reports one column, EN, which matches the single case in GetStringDataByIndex, so
            /// the only valid index is 0.
            /// </summary>
            public int Length
            {
               get{return 1;}
            }


            public string this[int i] {
               get {
                  return GetStringDataByIndex( i );
               }
            }


            /// <summary>
            /// Index 0 yields the trimmed EN text. Any other index, such as 1 or -1, falls through
            /// the switch and returns the empty string instead of throwing.
            /// </summary>
            public string GetStringDataByIndex( int index )
            {
               string	theData = string.Empty;	// dont make this null else you get an extra unicode in your Text field

               switch( index )
               {

                  case 0:  {theData = _EN.ToString();break;}

   	         }

               return theData;
            }


            /// <summary>
            /// The switch compares strings exactly and is case-sensitive. "EN" returns the text,
            /// while "en", "English" or null all return the empty string.
            /// </summary>
            public string GetStringData( string colID )
            {
               string	theData = string.Empty;	// dont make this null else you get an extra unicode in your Text field

               switch( colID )
               {
                  case "EN": theData = _EN.ToString();break;

               }

               return theData;
            }


            /// <summary>
            /// Builds a debug form with a trailing space; the row built from "Forest Fun" prints as
            /// {EN : Forest Fun} followed by a space.
            /// </summary>
            public override string ToString()
            {
               string	str = string.Empty;
               str = str + "{" + "EN" + " : " + _EN.ToString()  + "} ";

               return str;
            }


         }

          
         public sealed class Level_CactusLady : IGoogle2uDB {
             // a way to access this table via the name string rather than via index
              public string[] rowNames =
                {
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
                /// Public and mutable. Every lookup assumes that Rows[i] is the row whose key has
                /// ordinal i in rowIds. Adding, removing or reordering entries outside the
                /// constructor therefore shifts every later lookup.
                /// </summary>
                public List<Level_CactusLadyRow> Rows = new List<Level_CactusLadyRow>();

               ///////////////////////////////////////////////////////
               // Constructor
               ///////////////////////////////////////////////////////
               private Level_CactusLady() {
                     // Entries come in blocks of five per level: name, description, then start,
                     // lose and win dialogue. For example, LevelName_02 has ordinal 5 in rowIds,
                     // and the sixth Add below, at index 5, is "Self Medication".
                     Rows.Add(new Level_CactusLadyRow("LevelName_01","Boozing from Boredom"));
     Rows.Add(new Level_CactusLadyRow("LevelDescription_01","Match 50 feelings."));
     Rows.Add(new Level_CactusLadyRow("LevelStartDialogue_01","My mom threatened to stop paying my rent if I don't see you, so..."));
     Rows.Add(new Level_CactusLadyRow("LevelLoseDialogue_01","This is totally a waste of mom's money."));
     Rows.Add(new Level_CactusLadyRow("LevelWinDialogue_01","What's wrong with a drink or two after a full day of classes?"));
     Rows.Add(new Level_CactusLadyRow("LevelName_02","Self Medication"));
     Rows.Add(new Level_CactusLadyRow("LevelDescription_02","Match 50 feelings."));
     Rows.Add(new Level_CactusLadyRow("LevelStartDialogue_02","My friend sells me these pills that help me study."));
     Rows.Add(new Level_CactusLadyRow("LevelLoseDialogue_02","I have a test to study for..."));
     Rows.Add(new Level_CactusLadyRow("LevelWinDialogue_02","I'll stop taking them once I pass my final exam."));
     Rows.Add(new Level_CactusLadyRow("LevelName_03","Forest Fun"));
     Rows.Add(new Level_CactusLadyRow("LevelDescription_03","Match 75 feelings."));
     Rows.Add(new Level_CactusLadyRow("LevelStartDialogue_03","Me and the buds took a trip out to the woods last weekend..."));
     Rows.Add(new Level_CactusLadyRow("LevelLoseDialogue_03","Maybe I need to just quit school and live in the woods with Chuck."));
     Rows.Add(new Level_CactusLadyRow("LevelWinDialogue_03","Everyone is doing it. I don't see why I can't."));
     Rows.Add(new Level_CactusLadyRow("LevelName_04","Dark Times"));
     Rows.Add(new Level_CactusLadyRow("LevelDescription_04","Match 50 feelings."));
     Rows.Add(new Level_CactusLadyRow("LevelStartDialogue_04","Dr.M...I think...I think I'm dying?!"));
     Rows.Add(new Level_CactusLadyRow("LevelLoseDialogue_04","Yep...Definitely dying."));
     Rows.Add(new Level_CactusLadyRow("LevelWinDialogue_04","I need to go to rehab."));
     Rows.Add(new Level_CactusLadyRow("LevelName_05","Going to Rehab"));
     Rows.Add(new Level_CactusLadyRow("LevelDescription_05","Match 75 feelings."));
     Rows.Add(new Level_CactusLadyRow("LevelStartDialogue_05","I've made it a week without using. I'm not sure I'll last another day."));
     Rows.Add(new Level_CactusLadyRow("LevelLoseDialogue_05","I'm a terrible person, thanks for reminding me."));
     Rows.Add(new Level_CactusLadyRow("LevelWinDialogue_05","The perscription you gave me is much better than all that other stuff. Thanks Dr.M!"));
                   }

                   /// <summary>
                   /// Returns the one shared table. Nested's field initializer creates it on first
                   /// access, and every later call returns that same object, with the rows already
                   /// filled.
                   /// </summary>
                   public static Level_CactusLady Instance {
                           get {
                                    return Nested.instance ;
                                }
                        }

                   class Nested {
                           // Explicit static constructor to tell C# compiler
                           // not to mark type as beforefieldinit
                           static Nested()
                           {
                           }

                           static internal readonly Level_CactusLady instance = new Level_CactusLady();
                        }


                      // a way to access this table via the index rather than via column name
                       // yeah I know its an awfully long hand way but it removes the
                       // GetRow( some magic String) lookup hence doing the Parsing at the read stage
                       // of the table contents rather than at the game data access point

                  public enum rowIds
                  {
                     /// <summary>
                     /// Each member's ordinal is its index in Rows, counting from 0 here. This list
                     /// must match the constructor's Add calls one for one; LevelWinDialogue_05 is
                     /// ordinal 24, the last of 25 rows.
                     /// </summary>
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


                     // get a class row by its string

                     public IGoogle2uRow GetGenRow (string in_RowString)
                     {
                        IGoogle2uRow	theRow = null;

                        try 
                        {
                           // Enum.Parse maps the name to its rowIds value, and the cast gives the
                           // list index. "LevelDescription_03" parses to ordinal 11 and returns
                           // the "Match 75 feelings." row. Parsing is case-sensitive, and a
                           // numeric string such as "3" parses as ordinal 3, giving
                           // LevelLoseDialogue_01.
                           theRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
                        }
                        catch (ArgumentException )
                        {
                           // Several failures derive from ArgumentException, so each one lands
                           // here, is logged, and leaves the result null: an unknown name, a null
                           // string (ArgumentNullException), and a numeric string past the end of
                           // Rows, such as "30" (ArgumentOutOfRangeException from the list
                           // indexer).
                           Debug.LogError(in_RowString +  " is not a member of the rowIds enumeration.");
                        }


                        return theRow;
                     }


                     // get a class row by its index

                     public IGoogle2uRow GetGenRow (rowIds in_RowID)
                     {
                        IGoogle2uRow	theRow = null;

                        try 
                        {
                           // A rowIds value indexes Rows directly, with no string parsing.
                           theRow = Rows[(int)in_RowID];
                        }
                        catch (System.Collections.Generic.KeyNotFoundException e)
                        {
                           Debug.LogError(in_RowID +  " not found: " + e.Message);
                        }


                        return theRow;
                      }


                      // get a class row by its index

                      public Level_CactusLadyRow GetRow (rowIds in_RowID)
                      {
                         Level_CactusLadyRow	theRow = null;

                         try 
                         {
                            // Works like GetGenRow(rowIds) but returns the concrete row type, so
                            // callers can read _EN without a cast.
                            theRow = Rows[(int)in_RowID];
                         }
                         catch (System.Collections.Generic.KeyNotFoundException e)
                         {
                            Debug.LogError(in_RowID +  " not found: " + e.Message);
                         }

                         return theRow;
                      }


                      // get an entire row as class by its string

                      public Level_CactusLadyRow GetRow (string in_RowString)
                      {
                         Level_CactusLadyRow	theRow = null;

                          try 
                          {
                            // Follows the same parse-then-index path as GetGenRow(string). On any
                            // ArgumentException the message is logged and null is returned, so
                            // callers must check for null before reading _EN.
                            theRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
                          }
                          catch (ArgumentException )
                          {
                               Debug.LogError(in_RowString +  " is not a member of the rowIds enumeration.");
                          }

                          return theRow;
                       }


         }
}
