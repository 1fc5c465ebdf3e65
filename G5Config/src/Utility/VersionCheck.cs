/*
 * Decides whether a newer release exists by downloading a version string from the URL in
 * application settings and comparing it with the running product version. CompareVersionStrings
 * pulls up to four numeric parts from each string with VRegex and compares them part by part.
 * NewVersionAvailable runs the download and comparison on a thread-pool task.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using G5Config.Properties;

namespace G5Config.Utility {
   public class VersionCheck {
      /// <summary>
      /// Regular expression to extract out version numbers.
      /// </summary>
      public static Regex VRegex = new Regex( @"(\d+)(?:[.\-:;,])?(\d+)?(?:[.\-:;,])?(\d+)?(?:[.\-:;,])?(\d+)?", RegexOptions.IgnoreCase | RegexOptions.Compiled );
      /// <summary>
      /// Completes with true only when the remote version is strictly newer; network errors and
      /// unparsable text both give false instead of faulting.
      /// </summary>
      public static async Task<bool> NewVersionAvailable() {
         return await Task.Run(() => {
            try {
               using WebClient c = new WebClient();
               byte[] data = c.DownloadData( Settings.Default.VersionUrl );
               string s = Encoding.UTF8.GetString( data ).Trim();
               return CompareVersionStrings( CurrentVersion, s ) < 0;
            } catch {
               return false;
            }
         });
      }

      public static string CurrentVersion => Application.ProductVersion;
      /// <summary>
      /// Compares two versions.
      /// </summary>
      /// <param name="strA">The first version string.</param>
      /// <param name="strB">The second version string.</param>
      /// <returns>A positive number if strA &gt; strB, negative if strA &lt; strB and 0 if strA == strB.</returns>
      public static int CompareVersionStrings( string strA, string strB ) {
         Match mA = VRegex.Match( strA.Trim() );
         Match mB = VRegex.Match( strB.Trim() );

         if( !mA.Success || !mB.Success )
            throw new ArgumentException( "Could not match version string." );

         // Group 0 is the whole match, so Skip(1) keeps the numeric groups and unmatched optional
         // groups are dropped: "1.2.3" yields [1, 2, 3].
         int[] iA = mA.Groups.Cast<Group>().Skip( 1 ).Where( s => !string.IsNullOrEmpty( s.Value ) ).Select( g => Convert.ToInt32( g.Value ) ).ToArray();
         int[] iB = mB.Groups.Cast<Group>().Skip( 1 ).Where( s => !string.IsNullOrEmpty( s.Value ) ).Select( g => Convert.ToInt32( g.Value ) ).ToArray();

         if( iA.Any() && iB.Any() ) {
            int l = 0;
            // The first differing part decides and its difference is returned, so "1.10" against
            // "1.9" gives 1; if all shared parts match, the string with more parts is greater.
            for( l = 0; l < iA.Length && l < iB.Length; ++l )
               if( iA[l] != iB[l] )
                  return iA[l] - iB[l];
            if( iA.Length < iB.Length )
               return -1;
            if( iA.Length > iB.Length )
               return 1;
            return 0;
         } else {
            throw new ArgumentException( "The version strings must be in numbers and separated by one of [_.-:;,]" );
         }
      }
   }
}
