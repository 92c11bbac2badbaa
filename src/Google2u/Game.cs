namespace Google2u {
using System;
using UnityEngine;
using System.Collections; // required for Coroutines
using System.Collections.Generic;
/// <summary>
/// One row of the Game table. It holds a single English column, so only index 0 or column "EN"
/// yields text. Unity can serialize it because _EN is a public field of a Serializable class.
/// </summary>
[System.Serializable]
         public class GameRow : IGoogle2uRow 
         {
            ///////////////////////////////////////////////////////
            // data as stored in the spreadsheet / CSV / Google2u
            ///////////////////////////////////////////////////////

            public string _EN;


            /// <summary>
            /// __ID is not stored, so a row is identified only by its position in Rows. Trim strips
            /// leading and trailing whitespace, and a null __EN throws here.
            /// </summary>
            public GameRow( string __ID, string __EN)
            {
    
            _EN = __EN.Trim();
    
            return;
            }


            public int Length
            {
               get{return 1;}
            }


            /// <summary>
            /// Any index other than 0, including a negative one, returns the empty string instead
            /// of throwing.
            /// </summary>
            public string this[int i] {
               get {
                  return GetStringDataByIndex( i );
               }
            }


            public string GetStringDataByIndex( int index )
            {
               string	theData = string.Empty;	// dont make this null else you get an extra unicode in your Text field

               switch( index )
               {

                  case 0:  {theData = _EN.ToString();break;}

   	         }

               return theData;
            }


            public string GetStringData( string colID )
            {
               string	theData = string.Empty;	// dont make this null else you get an extra unicode in your Text field

               // The match is exact and case-sensitive, so "en" or any other column name returns
               // the empty string.
               switch( colID )
               {
                  case "EN": theData = _EN.ToString();break;

               }

               return theData;
            }


            public override string ToString()
            {
               string	str = string.Empty;
               // For the play_btn row this builds "{EN : Play!} ", with a trailing space.
               str = str + "{" + "EN" + " : " + _EN.ToString()  + "} ";

               return str;
            }


         }

          
         public sealed class Game : IGoogle2uDB {
             // a way to access this table via the name string rather than via index
              public string[] rowNames =
                {
               "dr_meep_tittle",
     "hello_btn",
     "best_scores",
     "play_btn",
     "new_text",
     "unlocks_at",
     "get_more_stars",
     "who_is",
     "tap_total",
     "less_taps",
     "new_best_score",
     "new_patient",
     "mega_match",
     "close_call",
     "unlock",
     "reset_save",
     "quitting",
     "matched_skulls",
     "my_feelings",
     "quitbutton",
     "staybutton",
     "CharacterButton",
};
         
                /// <summary>
                /// Rows, rowNames and rowIds must stay in the same order, because lookups cast a
                /// rowIds value straight to a list index. Inserting into or reordering this public
                /// list shifts every lookup after that point.
                /// </summary>
                public List<GameRow> Rows = new List<GameRow>();

               ///////////////////////////////////////////////////////
               // Constructor
               ///////////////////////////////////////////////////////
               private Game() {
                     Rows.Add(new GameRow("dr_meep_tittle","DR.MEEP"));
     Rows.Add(new GameRow("hello_btn","Hello!"));
     Rows.Add(new GameRow("best_scores","Show best scores"));
     Rows.Add(new GameRow("play_btn","Play!"));
     Rows.Add(new GameRow("new_text","NEW!"));
     Rows.Add(new GameRow("unlocks_at","Unlocks at 99 stars"));
     Rows.Add(new GameRow("get_more_stars","Get more stars on other levels to unlock this character."));
     Rows.Add(new GameRow("who_is","???"));
     Rows.Add(new GameRow("tap_total","Tap total:"));
     Rows.Add(new GameRow("less_taps","Less taps is better"));
     // The doubled backslash leaves a literal backslash followed by n in the text, not a line
     // break.
     Rows.Add(new GameRow("new_best_score","New \\nBest \\nScore"));
     Rows.Add(new GameRow("new_patient","New \\nPatient \\nUnlocked!"));
     Rows.Add(new GameRow("mega_match","MEGA MATCH!"));
     Rows.Add(new GameRow("close_call","CLOSE CALL!"));
     Rows.Add(new GameRow("unlock","Unlock"));
     Rows.Add(new GameRow("reset_save","Reset Save"));
     Rows.Add(new GameRow("quitting","QUITTING..."));
     Rows.Add(new GameRow("matched_skulls","MATCHED SKULLS! DUDE!"));
     Rows.Add(new GameRow("my_feelings","These are my feelings. Tap this one to help me."));
     Rows.Add(new GameRow("quitbutton","QUIT..."));
     Rows.Add(new GameRow("staybutton","STAY!"));
     Rows.Add(new GameRow("CharacterButton","You're leaving???"));
                   }

                   public static Game Instance {
                           get {
                                    // Nested.instance is built on the first read of Instance, not
                                    // when Game itself is first touched. The runtime runs that
                                    // initializer once, even with concurrent readers.
                                    return Nested.instance ;
                                }
                        }

                   class Nested {
                           // Explicit static constructor to tell C# compiler
                           // not to mark type as beforefieldinit
                           static Nested()
                           {
                           }

                           static internal readonly Game instance = new Game();
                        }


                      // a way to access this table via the index rather than via column name
                       // yeah I know its an awfully long hand way but it removes the
                       // GetRow( some magic String) lookup hence doing the Parsing at the read stage
                       // of the table contents rather than at the game data access point

                  public enum rowIds
                  {
                     dr_meep_tittle,
     hello_btn,
     best_scores,
     play_btn,
     new_text,
     unlocks_at,
     get_more_stars,
     who_is,
     tap_total,
     less_taps,
     new_best_score,
     new_patient,
     mega_match,
     close_call,
     unlock,
     reset_save,
     quitting,
     matched_skulls,
     my_feelings,
     quitbutton,
     staybutton,
     CharacterButton,
                  }


                     // get a class row by its string

                     public IGoogle2uRow GetGenRow (string in_RowString)
                     {
                        IGoogle2uRow	theRow = null;

                        try 
                        {
                           // Enum.Parse is case-sensitive and also accepts numbers, so "3" gives
                           // play_btn. A null name, an unknown name or a number past 21 raises
                           // ArgumentException or a subclass of it. That is logged here and the
                           // method returns null.
                           theRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
                        }
                        catch (ArgumentException )
                        {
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
                           // The enum value is the list index, so play_btn reads Rows[3].
                           theRow = Rows[(int)in_RowID];
                        }
                        catch (System.Collections.Generic.KeyNotFoundException e)
                        {
                           Debug.LogError(in_RowID +  " not found: " + e.Message);
                        }


                        return theRow;
                      }


                      // get a class row by its index

                      public GameRow GetRow (rowIds in_RowID)
                      {
                         GameRow	theRow = null;

                         try 
                         {
                            theRow = Rows[(int)in_RowID];
                         }
                         catch (System.Collections.Generic.KeyNotFoundException e)
                         {
                            Debug.LogError(in_RowID +  " not found: " + e.Message);
                         }

                         return theRow;
                      }


                      // get an entire row as class by its string

                      public GameRow GetRow (string in_RowString)
                      {
                         GameRow	theRow = null;

                          try 
                          {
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
