/*
 * Holds the English text for a second character's five levels as a fixed in-memory table. It
 * follows the same layout as the other level tables. A private constructor fills Rows once, the
 * first time Instance is read, in the exact order of the rowIds enum. The string and enum lookups
 * then convert a key to its ordinal and index Rows with it, so keys, enum members and Add calls
 * must stay in step. Each Level_DimboRow carries one trimmed EN string, reachable by index 0, by
 * the column name "EN", or through ToString.
 */
namespace Google2u {
using System;
using UnityEngine;
using System.Collections; // required for Coroutines
using System.Collections.Generic;
[System.Serializable]
         public class Level_DimboRow : IGoogle2uRow 
         {
            ///////////////////////////////////////////////////////
            // data as stored in the spreadsheet / CSV / Google2u
            ///////////////////////////////////////////////////////

            public string _EN;


            /// <summary>
            /// Only the text is kept; the key argument is dropped, so the row's identity comes
            /// entirely from its index in Rows. Surrounding whitespace is trimmed, and a null text
            /// throws NullReferenceException.
            /// </summary>
            public Level_DimboRow( string __ID, string __EN)
            {
    
            _EN = __EN.Trim();
    
            return;
            }


            /// <summary>
            /// Always 1, because EN is the only column the index and name lookups know.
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
            /// Only index 0 maps to EN. Every other int returns the empty string, so reading row[1]
            /// yields "" rather than an exception.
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
            /// Only the exact, case-sensitive name "EN" matches; "en" or any other name returns the
            /// empty string.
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
            /// For the row built from "Farm Life", this returns {EN : Farm Life} with a trailing
            /// space.
            /// </summary>
            public override string ToString()
            {
               string	str = string.Empty;
               str = str + "{" + "EN" + " : " + _EN.ToString()  + "} ";

               return str;
            }


         }

          
         public sealed class Level_Dimbo : IGoogle2uDB {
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
                /// The lookups use the position in this list as the key. Rows[i] must be the entry
                /// for the rowIds member with ordinal i, or callers get another key's text.
                /// </summary>
                public List<Level_DimboRow> Rows = new List<Level_DimboRow>();

               ///////////////////////////////////////////////////////
               // Constructor
               ///////////////////////////////////////////////////////
               private Level_Dimbo() {
                     // Five rows per level, in the order name, description, start, lose and win
                     // dialogue. For example, LevelName_04 is ordinal 15 in rowIds, and the Add at
                     // index 15 below is "Hot Date".
                     Rows.Add(new Level_DimboRow("LevelName_01","Farm Life"));
     Rows.Add(new Level_DimboRow("LevelDescription_01","Match 50 feelings."));
     Rows.Add(new Level_DimboRow("LevelStartDialogue_01","Well, I reckon my story begins growing up on a chicken farm..."));
     Rows.Add(new Level_DimboRow("LevelLoseDialogue_01","Take 'er easy."));
     Rows.Add(new Level_DimboRow("LevelWinDialogue_01","Thank you kindly."));
     Rows.Add(new Level_DimboRow("LevelName_02","Chicken Love"));
     Rows.Add(new Level_DimboRow("LevelDescription_02","Match 50 feelings."));
     Rows.Add(new Level_DimboRow("LevelStartDialogue_02","I loved those chickens. Maybe too much."));
     Rows.Add(new Level_DimboRow("LevelLoseDialogue_02","This is too darn hard to talk about!"));
     Rows.Add(new Level_DimboRow("LevelWinDialogue_02","Well I reckon we can continue another time."));
     Rows.Add(new Level_DimboRow("LevelName_03","Unrequited Love"));
     Rows.Add(new Level_DimboRow("LevelDescription_03","Match 50 feelings."));
     // The escaped quotes put literal double-quote characters into the stored text around the
     // quoted saying.
     Rows.Add(new Level_DimboRow("LevelStartDialogue_03","Papa always told me, \"Aint no use fallin' in love with a chicken.\" But my heart wouldn't listen!"));
     Rows.Add(new Level_DimboRow("LevelLoseDialogue_03","I'm tearing up I gotta git."));
     Rows.Add(new Level_DimboRow("LevelWinDialogue_03","I haven't thought about Sheila for some time."));
     Rows.Add(new Level_DimboRow("LevelName_04","Hot Date"));
     Rows.Add(new Level_DimboRow("LevelDescription_04","Match 50 feelings."));
     Rows.Add(new Level_DimboRow("LevelStartDialogue_04","After weeks of convincin', I finally got Sheila to agree to go on a date with me. I took her to papa's brand new restaurant..."));
     Rows.Add(new Level_DimboRow("LevelLoseDialogue_04","I'm exposin' ma tender heart over here and you're not helping!"));
     Rows.Add(new Level_DimboRow("LevelWinDialogue_04","To this day, I don't know what went wrong. But Sheila dumped me then and there."));
     Rows.Add(new Level_DimboRow("LevelName_05","Clowny Burger"));
     Rows.Add(new Level_DimboRow("LevelDescription_05","Match 75 feelings."));
     Rows.Add(new Level_DimboRow("LevelStartDialogue_05","Sheila and I went our separate ways. I became the face of papa's fast food restaurant. I still think of her every day."));
     Rows.Add(new Level_DimboRow("LevelLoseDialogue_05","Love is not worth it, darn it."));
     Rows.Add(new Level_DimboRow("LevelWinDialogue_05","To live and love is better than to live and not have loved, I reckon."));
                   }

                   /// <summary>
                   /// Gives every caller the same table. It is created by Nested's initializer on
                   /// the first read, after which the constructor never runs again.
                   /// </summary>
                   public static Level_Dimbo Instance {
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

                           static internal readonly Level_Dimbo instance = new Level_Dimbo();
                        }


                      // a way to access this table via the index rather than via column name
                       // yeah I know its an awfully long hand way but it removes the
                       // GetRow( some magic String) lookup hence doing the Parsing at the read stage
                       // of the table contents rather than at the game data access point

                  public enum rowIds
                  {
                     /// <summary>
                     /// Ordinals start at 0 and run to 24 for LevelWinDialogue_05, one per Add call
                     /// in the constructor, in the same order.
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
                           // The name is parsed to its rowIds ordinal, which is then used as the
                           // list index. "LevelWinDialogue_03" becomes 14, the last row of the
                           // third block. Parsing is case-sensitive and also accepts numeric
                           // strings, so "0" returns the LevelName_01 row.
                           theRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
                        }
                        catch (ArgumentException )
                        {
                           // Reached for an unknown name, a null string, or a numeric string
                           // beyond the 25 rows, because each of these errors is an
                           // ArgumentException. The error is logged and null is returned.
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
                           // The enum value is cast straight to an int index, with no parsing or
                           // name check.
                           theRow = Rows[(int)in_RowID];
                        }
                        catch (System.Collections.Generic.KeyNotFoundException e)
                        {
                           Debug.LogError(in_RowID +  " not found: " + e.Message);
                        }


                        return theRow;
                      }


                      // get a class row by its index

                      public Level_DimboRow GetRow (rowIds in_RowID)
                      {
                         Level_DimboRow	theRow = null;

                         try 
                         {
                            // Same direct index as GetGenRow(rowIds), but typed as Level_DimboRow
                            // so the caller can use _EN without a cast.
                            theRow = Rows[(int)in_RowID];
                         }
                         catch (System.Collections.Generic.KeyNotFoundException e)
                         {
                            Debug.LogError(in_RowID +  " not found: " + e.Message);
                         }

                         return theRow;
                      }


                      // get an entire row as class by its string

                      public Level_DimboRow GetRow (string in_RowString)
                      {
                         Level_DimboRow	theRow = null;

                          try 
                          {
                            // Parses the name in the same way as GetGenRow(string), and returns
                            // null after logging when parsing or indexing raises an
                            // ArgumentException. Callers must check for null before use.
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
