/*
 * Caches the cross-promotion game list in PlayerPrefs as the raw JSON response plus a
 * minute-precision timestamp. It exposes the list through a static property that reads as null
 * once the timestamp is missing or more than a day old. Download code reports results through
 * SuccesfullCall or FailedCall, which raise static events for subscribers. HyperGame and
 * HyperGames are JsonUtility targets, so their field names must match the JSON keys.
 */
using System;
using UnityEngine;

namespace RensaVia.CrossPromotion
{
    public static class CrossPromotionState
    {
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm";
        
        /// <summary>
        /// Read each time a download starts, so changing it only affects later requests.
        /// </summary>
        public static string URL = "https://games.example/api/game/";

        public const string LAST_UPDATED_KEY = "HYPER_CROSS_PROMOTION_LAST_UPDATED";
        public const string JSON_STRING_KEY = "HYPER_CROSS_PROMOTION_JSON_STRING";

        private static DateTime? _lasUpdated;

        public static DateTime? lastUpdated {
            get {
                // Read from PlayerPrefs only on first access; a stored string that is not in
                // DATE_FORMAT makes ParseExact throw FormatException.
                if(_lasUpdated == null && PlayerPrefs.HasKey(LAST_UPDATED_KEY)) {
                    _lasUpdated = DateTime.ParseExact(PlayerPrefs.GetString(LAST_UPDATED_KEY),
                        DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                }
                return _lasUpdated;
            }
            set {
                _lasUpdated = value;
                // Setting null clears only the in-memory value; the stored string remains and is
                // parsed again on the next read.
                if(_lasUpdated == null) {
                    return;
                }
 
                // Seconds are dropped when saved, so 14:05:59 is stored as 14:05, and a value
                // re-read after a restart can be up to a minute earlier.
                PlayerPrefs.SetString(LAST_UPDATED_KEY, _lasUpdated.Value.ToString(DATE_FORMAT,
                    System.Globalization.CultureInfo.InvariantCulture));
                Debug.Log(string.Format("{0} {1}", "Last updated:", PlayerPrefs.GetString(LAST_UPDATED_KEY)));
            }
        }

        private static HyperGame[] _games;

        public static HyperGame[] games {
            get {

                Debug.Log("Json:");
                Debug.Log(PlayerPrefs.GetString(JSON_STRING_KEY));
                Debug.Log(string.Format("Last updated: {0}", lastUpdated));

                if(lastUpdated == null) {
                    return null;
                }
                DateTime _lastUpdated = (DateTime) lastUpdated;
                // Uses local time. A timestamp saved 25 hours ago gives 1.04 days and returns null
                // even if _games is already in memory; one saved 23 hours ago passes.
                if((DateTime.Now - _lastUpdated).TotalDays > 1) {
                    return null;
                }
                // Parses the stored JSON once and keeps the result in _games; JSON without a games
                // field leaves it null, so the parse is tried again on the next read.
                if(_games == null && PlayerPrefs.HasKey(JSON_STRING_KEY)) {
                    var parsed = JsonUtility.FromJson<HyperGames>(PlayerPrefs.GetString(JSON_STRING_KEY));
                    _games = parsed.games;
                }
                return _games;
            }
            set {
                _games = value;
            }
        }

        #region Events

        public delegate void CrossPromotionSuccessEvent(HyperGame[] games_list);

        public delegate void CrossPromotionFailedEvent(string response);

        public static event CrossPromotionSuccessEvent SuccessGamesEvent;

        public static event CrossPromotionFailedEvent FailedGameEvent;

        /// <summary>
        /// Saves the raw response and the timestamp once it parses, so a response without games
        /// still counts as fresh for a day, and one that isn't JSON is not kept.
        /// </summary>
        public static void SuccesfullCall(string response)
        {
            Debug.Log(string.Format("WWW Succes: {0}", response));
            var parsed = JsonUtility.FromJson<HyperGames>(response);
            PlayerPrefs.SetString(JSON_STRING_KEY, response);
            lastUpdated = DateTime.Now;

            // A response with no games field is still stored and timestamped, but it neither
            // replaces the in-memory list nor raises the event.
            if(parsed.games == null) {
                return;
            }
            games = parsed.games;
            if(SuccessGamesEvent != null) {
                // Passes the games getter, which rereads the fresh timestamp and returns the list
                // just set.
                SuccessGamesEvent(games);
            }
        }

        public static void FailedCall(string error)
        {
            Debug.Log(string.Format("WWW Error: {0}", error));
            // Only logs and notifies; the stored JSON, the timestamp and the in-memory list stay
            // as they were.
            if(FailedGameEvent != null) {
                FailedGameEvent(error);
            }
        }

        #endregion
    }

    /// <summary>
    /// All the games in the database
    /// </summary>
    [Serializable]
    public class HyperGames
    {
        public HyperGame[] games;
    }

    /// <summary>
    /// Model of the games for cross promotion
    /// </summary>
    [Serializable]
    public class HyperGame
    {
        public int pk;
        public int order;
        public int cross_promotion;
        public string name;
        public string slug;
        public string colorBG;
        public string colorFG;
        public string logo;
        public string storeIcon;
        public string socialImage;
        public string crossPromo;
        public string intersitial;
        public string description;
        public string androidLink;
        public string iOSLink;

        /// <summary>
        /// TryParseHtmlString takes HTML colour text such as "#FF0000", which gives red; anything
        /// it can't parse gives black.
        /// </summary>
        public Color ColorFG()
        {
            Color color;
            return ColorUtility.TryParseHtmlString(colorFG, out color) ? color : Color.black;
        }

        public Color ColorBG()
        {
            Color color;
            return ColorUtility.TryParseHtmlString(colorBG, out color) ? color : Color.black;
        }
    }

}
