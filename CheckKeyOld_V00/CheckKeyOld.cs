/*
 * Decides whether a customer's licence key is accepted by comparing it, character for character,
 * with each string that StringTable.cv returns for a fixed run of integer ids, and stops at the
 * first match. CheckKey keeps no state of its own, so one instance can check any number of keys,
 * and each call asks the string table again for every id it reaches. A private helper removes
 * every dash from a key by splitting on '-' and joining the pieces.
 */
namespace CheckKeyOld_V00 
	{
        /// <summary>
        /// Has no fields, so every instance is the same and CheckKey gives the same answer for the
        /// same key on any instance.
        /// </summary>
        public class CheckKeyOld
       { 
           /// <summary>
           /// Needs no setup. The accepted values come from StringTable, and the runtime runs its
           /// static constructor before that class is first used.
           /// </summary>
           public CheckKeyOld ( )
			{
				}
					/// <summary>
					/// Returns true as soon as Key equals one accepted value, and false once all of
					/// them fail. The comparison uses the string == operator, which is ordinal:
					/// case, spaces and dashes must match exactly, so "abc" does not match "ABC". A
					/// null Key makes every comparison false unless a lookup itself yields null.
					/// </summary>
					public  bool CheckKey ( string Key )
       { 
           // Each line asks StringTable.cv for the string stored under one id and compares it with
           // Key. The ids are checked from top to bottom, so a key in the first line is found
           // after one lookup, while a rejected key costs all 136 lookups.
           if (StringTable.cv(-1679429259)==Key) return true;
			if (StringTable.cv(-1679429266)==Key) return true;
			if (StringTable.cv(-1679429301)==Key) return true;
			if (StringTable.cv(-1679429340)==Key) return true;
			if (StringTable.cv(-1679429375)==Key) return true;
			if (StringTable.cv(-1679429126)==Key) return true;
			if (StringTable.cv(-1679429161)==Key) return true;
			if (StringTable.cv(-1679429200)==Key) return true;
			if (StringTable.cv(-1679429203)==Key) return true;
			if (StringTable.cv(-1679429242)==Key) return true;
			if (StringTable.cv(-1679429533)==Key) return true;
			if (StringTable.cv(-1679429540)==Key) return true;
			if (StringTable.cv(-1679429575)==Key) return true;
			if (StringTable.cv(-1679429614)==Key) return true;
			if (StringTable.cv(-1679429617)==Key) return true;
			if (StringTable.cv(-1679429400)==Key) return true;
			if (StringTable.cv(-1679429435)==Key) return true;
			if (StringTable.cv(-1679429442)==Key) return true;
			if (StringTable.cv(-1679429477)==Key) return true;
			if (StringTable.cv(-1679428748)==Key) return true;
			if (StringTable.cv(-1679428783)==Key) return true;
			if (StringTable.cv(-1679428790)==Key) return true;
			if (StringTable.cv(-1679428825)==Key) return true;
			if (StringTable.cv(-1679428864)==Key) return true;
			if (StringTable.cv(-1679428611)==Key) return true;
			if (StringTable.cv(-1679428650)==Key) return true;
			if (StringTable.cv(-1679428685)==Key) return true;
			if (StringTable.cv(-1679428692)==Key) return true;
			if (StringTable.cv(-1679428727)==Key) return true;
			if (StringTable.cv(-1679429022)==Key) return true;
			if (StringTable.cv(-1679429025)==Key) return true;
			if (StringTable.cv(-1679429064)==Key) return true;
			if (StringTable.cv(-1679429099)==Key) return true;
			if (StringTable.cv(-1679429106)==Key) return true;
			if (StringTable.cv(-1679428885)==Key) return true;
			if (StringTable.cv(-1679428924)==Key) return true;
			if (StringTable.cv(-1679428959)==Key) return true;
			if (StringTable.cv(-1679428966)==Key) return true;
			if (StringTable.cv(-1679428233)==Key) return true;
			if (StringTable.cv(-1679428272)==Key) return true;
			if (StringTable.cv(-1679428275)==Key) return true;
			if (StringTable.cv(-1679428314)==Key) return true;
			if (StringTable.cv(-1679428349)==Key) return true;
			if (StringTable.cv(-1679428100)==Key) return true;
			if (StringTable.cv(-1679428135)==Key) return true;
			if (StringTable.cv(-1679428174)==Key) return true;
			if (StringTable.cv(-1679428177)==Key) return true;
			if (StringTable.cv(-1679428216)==Key) return true;
			if (StringTable.cv(-1679428507)==Key) return true;
			if (StringTable.cv(-1679428514)==Key) return true;
			if (StringTable.cv(-1679428549)==Key) return true;
			if (StringTable.cv(-1679428588)==Key) return true;
			if (StringTable.cv(-1679428367)==Key) return true;
			if (StringTable.cv(-1679428374)==Key) return true;
			if (StringTable.cv(-1679428409)==Key) return true;
			if (StringTable.cv(-1679428448)==Key) return true;
			if (StringTable.cv(-1679428451)==Key) return true;
			if (StringTable.cv(-1679427722)==Key) return true;
			if (StringTable.cv(-1679427757)==Key) return true;
			if (StringTable.cv(-1679427764)==Key) return true;
			if (StringTable.cv(-1679427799)==Key) return true;
			if (StringTable.cv(-1679427838)==Key) return true;
			if (StringTable.cv(-1679427585)==Key) return true;
			if (StringTable.cv(-1679427624)==Key) return true;
			if (StringTable.cv(-1679427659)==Key) return true;
			if (StringTable.cv(-1679427666)==Key) return true;
			if (StringTable.cv(-1679427701)==Key) return true;
			if (StringTable.cv(-1679427996)==Key) return true;
			if (StringTable.cv(-1679428031)==Key) return true;
			if (StringTable.cv(-1679428038)==Key) return true;
			if (StringTable.cv(-1679428073)==Key) return true;
			if (StringTable.cv(-1679427856)==Key) return true;
			if (StringTable.cv(-1679427859)==Key) return true;
			if (StringTable.cv(-1679427898)==Key) return true;
			if (StringTable.cv(-1679427933)==Key) return true;
			if (StringTable.cv(-1679427940)==Key) return true;
			if (StringTable.cv(-1679427207)==Key) return true;
			if (StringTable.cv(-1679427246)==Key) return true;
			if (StringTable.cv(-1679427249)==Key) return true;
			if (StringTable.cv(-1679427288)==Key) return true;
			if (StringTable.cv(-1679427323)==Key) return true;
			if (StringTable.cv(-1679427074)==Key) return true;
			if (StringTable.cv(-1679427109)==Key) return true;
			if (StringTable.cv(-1679427148)==Key) return true;
			if (StringTable.cv(-1679427183)==Key) return true;
			if (StringTable.cv(-1679427190)==Key) return true;
			if (StringTable.cv(-1679427481)==Key) return true;
			if (StringTable.cv(-1679427520)==Key) return true;
			if (StringTable.cv(-1679427523)==Key) return true;
			if (StringTable.cv(-1679427562)==Key) return true;
			if (StringTable.cv(-1679427341)==Key) return true;
			if (StringTable.cv(-1679427348)==Key) return true;
			if (StringTable.cv(-1679427383)==Key) return true;
			if (StringTable.cv(-1679427422)==Key) return true;
			if (StringTable.cv(-1679427425)==Key) return true;
			if (StringTable.cv(-1679426696)==Key) return true;
			if (StringTable.cv(-1679426731)==Key) return true;
			if (StringTable.cv(-1679426738)==Key) return true;
			if (StringTable.cv(-1679426773)==Key) return true;
			if (StringTable.cv(-1679426812)==Key) return true;
			if (StringTable.cv(-1679426591)==Key) return true;
			if (StringTable.cv(-1679426598)==Key) return true;
			if (StringTable.cv(-1679426633)==Key) return true;
			if (StringTable.cv(-1679426672)==Key) return true;
			if (StringTable.cv(-1679426675)==Key) return true;
			if (StringTable.cv(-1679426970)==Key) return true;
			if (StringTable.cv(-1679427005)==Key) return true;
			if (StringTable.cv(-1679427012)==Key) return true;
			if (StringTable.cv(-1679427047)==Key) return true;
			if (StringTable.cv(-1679426830)==Key) return true;
			if (StringTable.cv(-1679426833)==Key) return true;
			if (StringTable.cv(-1679426872)==Key) return true;
			if (StringTable.cv(-1679426907)==Key) return true;
			if (StringTable.cv(-1679426914)==Key) return true;
			if (StringTable.cv(-1679426181)==Key) return true;
			if (StringTable.cv(-1679426220)==Key) return true;
			if (StringTable.cv(-1679426255)==Key) return true;
			if (StringTable.cv(-1679426262)==Key) return true;
			if (StringTable.cv(-1679426297)==Key) return true;
			if (StringTable.cv(-1679426080)==Key) return true;
			if (StringTable.cv(-1679426083)==Key) return true;
			if (StringTable.cv(-1679426122)==Key) return true;
			if (StringTable.cv(-1679426157)==Key) return true;
			if (StringTable.cv(-1679426164)==Key) return true;
			if (StringTable.cv(-1679426455)==Key) return true;
			if (StringTable.cv(-1679426494)==Key) return true;
			if (StringTable.cv(-1679426497)==Key) return true;
			if (StringTable.cv(-1679426536)==Key) return true;
			if (StringTable.cv(-1679426315)==Key) return true;
			if (StringTable.cv(-1679426322)==Key) return true;
			if (StringTable.cv(-1679426357)==Key) return true;
			if (StringTable.cv(-1679426396)==Key) return true;
			if (StringTable.cv(-1679426431)==Key) return true;
			if (StringTable.cv(-1679425670)==Key) return true;
			if (StringTable.cv(-1679425705)==Key) return true;
			if (StringTable.cv(-1679425744)==Key) return true;
			// Reached only when none of the 136 values matched. This includes a null or empty Key,
			// unless a lookup returns that same value.
			return false;
      }
					/// <summary>
					/// Builds a copy of key with every '-' removed; other characters, spaces
					/// included, stay as they are. A null key throws at Split.
					/// </summary>
					private string RemoveDashes ( string key )
       { 
           string[] parts;
string result;
char[] separators = { '-' };
			// Split keeps empty pieces, so doubled dashes or dashes at either end do no harm:
			// "AB-CD--EF" gives {"AB","CD","","EF"}, and an empty key gives one empty piece.
			parts = key.Split(separators);
			// Starts from the empty string, so a key made only of dashes, such as "--", comes back
			// as an empty string rather than null.
			result = string.Empty;
           // Split always returns at least one element, so this test is true for every non-null
           // key.
           if(parts.Length>0)
			{
			for (int index = 0; index < parts.Length; index++)
			{
// Appends the pieces in their original order. With "AB-CD--EF" the result grows as AB, ABCD, ABCD,
// ABCDEF. Each += makes a new string, which costs little for input as short as a key.
result+=parts[index];
			}
}
			// The result is as long as key minus its number of dashes, for example 9 - 3 = 6 for
			// "AB-CD--EF".
			return result;
      }
			}
			}
