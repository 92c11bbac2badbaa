/*
 * Holds a fixed table of tutorial and level dialogue strings as one lazily created singleton,
 * looked up by row name or by rowIds value. The constructor fills Rows in the same order as the
 * rowIds enum and the rowNames array. Every lookup turns the id into an int and indexes Rows with
 * it, so the three lists must stay aligned. String lookups go through Enum.Parse first; an unknown
 * name is logged and yields null.
 */
using System.Collections.Generic;

namespace Google2u
{
	//----------------------------------------------------------------------------------
	// Tutorial
	//----------------------------------------------------------------------------------
	//source google spread sheet:
	//bundle_name=Tutorial
	public sealed class Tutorial : IGoogle2uDB
	{
		/// <summary>
		/// Kept in the same order as rowIds and Rows, so index 5 is LevelName_02 in all three.
		/// </summary>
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
			"LevelWinDialogue_01A",
			"LevelWinDialogue_01B",
			"TutorialDialogue_0",
			"TutorialDialogue_2",
			"TutorialDialogue_3",
			"TutorialDialogue_4",
			"TutorialDialogue_5",
			"TutorialDialogue_6",
			"TutorialDialogue_7",
			"TutorialDialogue_8",
			"TutorialDialogue_9",
			"KickInTheFace",
		};
		/// <summary>
		/// Each member's numeric value is used directly as an index into Rows, from 0 for
		/// LevelName_01 up to 21 for KickInTheFace.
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
			LevelWinDialogue_01A,
			LevelWinDialogue_01B,
			TutorialDialogue_0,
			TutorialDialogue_2,
			TutorialDialogue_3,
			TutorialDialogue_4,
			TutorialDialogue_5,
			TutorialDialogue_6,
			TutorialDialogue_7,
			TutorialDialogue_8,
			TutorialDialogue_9,
			KickInTheFace,
		};

		/// <summary>
		/// Filled once by the private constructor; since the list is public and mutable, adding,
		/// removing or reordering entries shifts which row each rowIds value reaches.
		/// </summary>
		public List<TutorialRow> Rows = new List<TutorialRow>();

		/// <summary>
		/// Adds rows in rowIds order, so the Add at position N becomes the row for rowIds value N;
		/// for example, the sixth Add (index 5) is what LevelName_02 returns. Inserting a row here
		/// without the same change to rowIds shifts every later lookup.
		/// </summary>
		private Tutorial()
		{
			Rows.Add(new TutorialRow("LevelName_01", "Tutorial"));
			Rows.Add(new TutorialRow("LevelDescription_01", "Match 10 feelings."));
			Rows.Add(new TutorialRow("LevelStartDialogue_01", "These are my feelings. Tap this one to help me."));
			Rows.Add(new TutorialRow("LevelLoseDialogue_01", "If feelings pile up too high, you lose. That's ok, try again!"));
			Rows.Add(new TutorialRow("LevelWinDialogue_01", "Congratulations Dr. Meep, you're a real therapist! Remember,  every patient is different, it is your duty to figure out their special feelings and help them."));
			Rows.Add(new TutorialRow("LevelName_02", "Tutorial"));
			Rows.Add(new TutorialRow("LevelDescription_02", "Match 10 feelings."));
			Rows.Add(new TutorialRow("LevelStartDialogue_02", "These are my feelings. Tap this one to help me."));
			Rows.Add(new TutorialRow("LevelLoseDialogue_02", "That's ok. Try again."));
			Rows.Add(new TutorialRow("LevelWinDialogue_02", "Congratulations Dr Meep, you are now a real therapist! Remember, every patient is different, it is your duty to figure out their special feelings and help them. "));
			Rows.Add(new TutorialRow("LevelWinDialogue_01A", "Congratulations Dr. Meep, you're a real therapist! "));
			Rows.Add(new TutorialRow("LevelWinDialogue_01B", "Remember, every patient is different, it is your duty to figure out their special feelings and help them."));
			Rows.Add(new TutorialRow("TutorialDialogue_0", "You made that feeling go away, try it again!"));
			Rows.Add(new TutorialRow("TutorialDialogue_2", string.Empty));
			Rows.Add(new TutorialRow("TutorialDialogue_3", "3 feelings matched, thank you for helping me!"));
			Rows.Add(new TutorialRow("TutorialDialogue_4", string.Empty));
			Rows.Add(new TutorialRow("TutorialDialogue_5", "Every two turns more feelings appear and life gets harder."));
			Rows.Add(new TutorialRow("TutorialDialogue_6", "nly exists in my mind... Tap it to see what it does!"));
			Rows.Add(new TutorialRow("TutorialDialogue_7", string.Empty));
			Rows.Add(new TutorialRow("TutorialDialogue_8", "Oh, it popped the other feeling too, that's helpful."));
			Rows.Add(new TutorialRow("TutorialDialogue_9", "Match more feelings to fully help me."));
			Rows.Add(new TutorialRow("KickInTheFace", "Oh, well that was a kick in the face."));
		}

		/// <summary>
		/// Returns the one shared table; the first read of this property triggers the private
		/// constructor through NestedTutorial.
		/// </summary>
		public static Tutorial Instance
		{
			get
			{
				return NestedTutorial.instance;
			}
		}

		/// <summary>
		/// The explicit static constructor keeps the runtime from initializing instance before
		/// NestedTutorial is first touched, so the table is built lazily and, by the CLR's
		/// type-initialization rules, only once even under concurrent first access.
		/// </summary>
		class NestedTutorial
		{
			static NestedTutorial()
			{
			}
			internal static readonly Tutorial instance = new Tutorial();
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow row = null;
			try
			{
				// Enum.Parse is case-sensitive and also accepts numeric text, so
				// "TutorialDialogue_2" gives 13 and returns Rows[13]. "tutorialdialogue_2" throws
				// ArgumentException and is logged, leaving null. A null name raises
				// ArgumentNullException, which this catch also takes as an ArgumentException.
				row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(System.ArgumentException)
			{
				UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow row = null;
			try
			{
				// The enum value is cast straight to a list index, so rowIds.KickInTheFace (21)
				// returns the 22nd row added.
				row = Rows[(int)in_RowID];
			}
			catch(System.Collections.Generic.KeyNotFoundException e)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}

		/// <summary>
		/// Same index lookup as GetGenRow(rowIds), but typed as the concrete TutorialRow.
		/// </summary>
		public TutorialRow GetRow(rowIds in_RowID)
		{
			TutorialRow row = null;
			try
			{
				row = Rows[(int)in_RowID];
			}
			catch(System.Collections.Generic.KeyNotFoundException e)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}

		/// <summary>
		/// Same parse-and-index as GetGenRow(string), returning the concrete row type; an unknown
		/// name logs an error and gives null.
		/// </summary>
		public TutorialRow GetRow(string in_RowString)
		{
			TutorialRow row = null;
			try
			{
				row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(System.ArgumentException)
			{
				UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
	}
}
