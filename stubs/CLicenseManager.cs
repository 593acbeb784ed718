// Stand-in for the FlexLM licence library (flex_licensing), which can't be had here.
// It never grants a licence: ValidateFeature always refuses, with an error number worked
// out from the licence folder. No key, file or setting makes it pass.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using custom_exception;

namespace flex_licensing
{
	public class CLicenseManager
	{
		/// <summary>A file in the licence folder was written later than now: the clock was set back.</summary>
		public const uint LM_BADSYSDATE = 3368;
		/// <summary>A licence file names the feature with an expiry date that has passed.</summary>
		public const uint LM_LONGGONE = 3290;
		/// <summary>No valid licence for the feature.</summary>
		public const uint LM_NOVALIDLICENSE = 3291;

		private const string SOURCE = "flex_licensing";

		private ArrayList features;
		private string version;
		private string licenseDir;

		public CLicenseManager(string feature, string version)
			: this(new ArrayList { feature }, version)
		{
		}

		public CLicenseManager(ArrayList features, string version)
		{
			this.features = features;
			this.version = version;
		}

		/// <summary>The stand-in holds no licence job: there is nothing to start.</summary>
		public static void minitialize()
		{
		}

		/// <summary>The stand-in holds no licence job: there is nothing to end.</summary>
		public static void mterminate()
		{
		}

		public void SetLicenseDir(string path)
		{
			licenseDir = path;
		}

		/// <summary>
		/// Checks the feature at featureID (the one feature, or that entry of the list); always refuses.
		/// </summary>
		public void ValidateFeature(int featureID)
		{
			string feature = (string)features[featureID];
			DateTime now = DateTime.Now;
			uint errorID = LM_NOVALIDLICENSE;

			if (Array.Exists(Directory.GetFiles(licenseDir), file => File.GetLastWriteTime(file) > now))
			{
				errorID = LM_BADSYSDATE;
			}
			else if (Array.Exists(Directory.GetFiles(licenseDir, "*.lic"), file => HasExpired(file, feature, now)))
			{
				errorID = LM_LONGGONE;
			}
			throw new CCustomException(errorID, SOURCE, GetType() + ", ValidateFeature", Environment.StackTrace);
		}

		/// <summary>
		/// An authorisation code of digits from the host name, the features and the version;
		/// info is the number of features that it covers.
		/// </summary>
		public void GetAuthCode(ref string code, ref int info)
		{
			string seed = Environment.MachineName + "|" + version + "|" + string.Join("|", features.ToArray());
			ulong hash = 14695981039346656037UL;
			foreach (char c in seed)
			{
				hash = (hash ^ c) * 1099511628211UL;
			}
			code = (hash % 1000000000000UL).ToString("D12", CultureInfo.InvariantCulture);
			info = features.Count;
		}

		// A line "FEATURE name vendor version expiry ..." for the feature, whose expiry date has passed.
		private static bool HasExpired(string file, string feature, DateTime now)
		{
			foreach (string line in File.ReadAllLines(file))
			{
				string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				DateTime expiry;
				if (words.Length > 4 && words[0] == "FEATURE" && words[1] == feature &&
					DateTime.TryParseExact(words[4], "d-MMM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry) &&
					expiry < now.Date)
				{
					return true;
				}
			}
			return false;
		}
	}
}
