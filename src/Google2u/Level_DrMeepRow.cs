namespace Google2u {
using System;
using UnityEngine;
using System.Collections; // required for Coroutines
/// <summary>
/// Row type for the DrMeep level table, holding one trimmed English column. Only index 0 or column
/// "EN" returns text, and anything else gives the empty string.
/// </summary>
[System.Serializable]
         public class Level_DrMeepRow : IGoogle2uRow 
         {
            ///////////////////////////////////////////////////////
            // data as stored in the spreadsheet / CSV / Google2u
            ///////////////////////////////////////////////////////

            public string _EN;


            /// <summary>
            /// __ID is discarded, so a row is identified only by its position in its table. A null
            /// __EN throws on Trim.
            /// </summary>
            public Level_DrMeepRow( string __ID, string __EN)
            {
    
            _EN = __EN.Trim();
    
            return;
            }


            public int Length
            {
               get{return 1;}
            }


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

               switch( colID )
               {
                  case "EN": theData = _EN.ToString();break;

               }

               return theData;
            }


            public override string ToString()
            {
               string	str = string.Empty;
               str = str + "{" + "EN" + " : " + _EN.ToString()  + "} ";

               return str;
            }


         }
}
