/*
 * Holds the process-wide license state in static fields and exposes it through get/set pairs. It
 * also keeps four delegate lists that callers join or leave through Add/Remove methods, and it
 * loads license files whose bytes go to VerificationKit.LicenseVerifier. The static constructor
 * calls Bootstrap.Startup.Initialize before it assigns any default, so that call precedes the
 * first use of any member. RunStartupChecks resets most of the same fields again, but it leaves
 * productKey and trialStartDate as they are. Only the Add/Remove methods take a lock, and they all
 * take the same one; the getters and setters take none.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;

namespace Licensing
{
	internal partial class LicenseManager
	{
		private static bool isLicensed;
		private static bool isTrialActive;
		private static bool isRegistered;
		private static bool isConfirmed;
		private static bool isBlocked;
		private static bool isVerificationPending;
		private static int failedAttempts;
		private static int remainingDays;
		/// <summary>
		/// Typed as object, so SetProductKey accepts any value, but GetProductKey casts to string
		/// and throws InvalidCastException if a non-string was stored. errorMessage, licenseData
		/// and configValues follow the same pattern with their own casts.
		/// </summary>
		private static object productKey;
		private static object errorMessage;
		private static int licenseVersion;
		private static int usageCount;
		private static int maxDevices;
		private static TrialLicensing.TrialTimeUnit licenseKind;
		private static DateTime trialStartDate;
		private static object configValues;
		private static object licenseData;
		/// <summary>
		/// Holds a combined HardwareIdProvider or null. The other three delegate fields below work
		/// the same way with their own delegate types.
		/// </summary>
		private static object hardwareIdRequested;
		private static object confirmationRequested;
		private static object licenseLoaded;
		private static object activationCodeValidated;

		/// <summary>
		/// Resets the flags, counters, license kind, settings list and license bytes to the same
		/// defaults the static constructor uses. It reads errorMessage from a different resource
		/// id, and it does not touch productKey or trialStartDate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartupChecks()
		{
			isLicensed = false;
			isTrialActive = false;
			isRegistered = false;
			isConfirmed = false;
			isBlocked = false;
			isVerificationPending = false;
			failedAttempts = 0;
			remainingDays = 0;
			errorMessage = StringResources.StringLookup.GetString(64666);
			licenseVersion = 1;
			usageCount = 0;
			maxDevices = 1;
			licenseKind = TrialLicensing.TrialTimeUnit.Trial_Days;
			// A fresh empty list and a zero-length array replace any earlier objects, so
			// references obtained before this call stop reflecting the current state.
			configValues = new SortedList();
			licenseData = new byte[0];
		}

		/// <summary>
		/// Synchronized on a static method locks on the LicenseManager type object, so all eight
		/// Add/Remove methods exclude one another while they read, combine and write back a field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void AddHardwareIdRequested(object handler)
		{
			// Delegate.Combine throws ArgumentException when the handler's delegate type differs
			// from the stored one. Combining into a null field just returns the handler.
			hardwareIdRequested = (HardwareIdProvider)CombineDelegates(hardwareIdRequested, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void RemoveHardwareIdRequested(object handler)
		{
			// Delegate.Remove returns the source unchanged if the handler is not present, and it
			// returns null once the last handler is removed.
			hardwareIdRequested = (HardwareIdProvider)RemoveDelegate(hardwareIdRequested, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadLicenseKey()
		{
			// Forwards to LicenseVerifier.GetStoredLicenseKey through FetchStoredLicenseKey and
			// casts the result to string.
			return (string)FetchStoredLicenseKey();
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void AddConfirmationRequested(object handler)
		{
			confirmationRequested = (ConfirmationValidator)CombineDelegates(confirmationRequested, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void RemoveConfirmationRequested(object handler)
		{
			confirmationRequested = (ConfirmationValidator)RemoveDelegate(confirmationRequested, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CompareLicenseData(object first, object second)
		{
			return CompareLicenseDataInternal(first, second);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void AddLicenseLoaded(object handler)
		{
			licenseLoaded = (LicenseDataHandler)CombineDelegates(licenseLoaded, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void RemoveLicenseLoaded(object handler)
		{
			licenseLoaded = (LicenseDataHandler)RemoveDelegate(licenseLoaded, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyLicenseData(object data)
		{
			// A new LicenseVerifier is created on every call. Passing anything other than a byte[]
			// throws InvalidCastException before the verifier sees it.
			new VerificationKit.LicenseVerifier().ApplyLicenseData((byte[])data);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void AddActivationCodeValidated(object handler)
		{
			activationCodeValidated = (ActivationCodeValidator)CombineDelegates(activationCodeValidated, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public static void RemoveActivationCodeValidated(object handler)
		{
			activationCodeValidated = (ActivationCodeValidator)RemoveDelegate(activationCodeValidated, handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ValidateLicense(object license)
		{
			return ValidateLicenseInternal(license);
		}

		/// <summary>
		/// Opens the file read-only. FileMode.Open throws if the path does not exist. The buffer is
		/// sized from the stream length, so an empty file yields a zero-length array that is still
		/// handed to ApplyLoadedLicense.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LoadLicenseFile(object path)
		{
			FileStream fileStream = new FileStream((string)path, FileMode.Open, FileAccess.Read);
			byte[] buffer = new byte[GetStreamLength(fileStream)];
			// The byte count returned by the read is not checked.
			ReadStream(fileStream, buffer, 0, buffer.Length);
			CloseStream(fileStream);
			// ApplyLoadedLicense calls ApplyLicenseData, which passes the bytes to a new
			// LicenseVerifier.
			ApplyLoadedLicense(buffer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetIsLicensed()
		{
			return isLicensed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIsLicensed(bool value)
		{
			isLicensed = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetProductKey()
		{
			return (string)productKey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetProductKey(object value)
		{
			productKey = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetErrorMessage()
		{
			return (string)errorMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetErrorMessage(object value)
		{
			errorMessage = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetIsTrialActive()
		{
			return isTrialActive;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIsTrialActive(bool value)
		{
			isTrialActive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetIsRegistered()
		{
			return isRegistered;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIsRegistered(bool value)
		{
			isRegistered = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetIsConfirmed()
		{
			return isConfirmed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIsConfirmed(bool value)
		{
			isConfirmed = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetIsBlocked()
		{
			return isBlocked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIsBlocked(bool value)
		{
			isBlocked = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetIsVerificationPending()
		{
			return isVerificationPending;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIsVerificationPending(bool value)
		{
			isVerificationPending = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetFailedAttempts()
		{
			return failedAttempts;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetFailedAttempts(int value)
		{
			failedAttempts = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetRemainingDays()
		{
			return remainingDays;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetRemainingDays(int value)
		{
			remainingDays = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetMaxDevices()
		{
			return maxDevices;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetMaxDevices(int value)
		{
			maxDevices = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetLicenseVersion()
		{
			return licenseVersion;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetLicenseVersion(int value)
		{
			licenseVersion = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetUsageCount()
		{
			return usageCount;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetUsageCount(int value)
		{
			usageCount = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TrialLicensing.TrialTimeUnit GetLicenseKind()
		{
			return licenseKind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetLicenseKind(TrialLicensing.TrialTimeUnit value)
		{
			licenseKind = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] GetLicenseData()
		{
			return (byte[])licenseData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetLicenseData(object value)
		{
			licenseData = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime GetTrialStartDate()
		{
			return trialStartDate;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetTrialStartDate(DateTime value)
		{
			trialStartDate = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SortedList GetConfigValues()
		{
			return (SortedList)configValues;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetConfigValues(object value)
		{
			configValues = value;
		}

		/// <summary>
		/// Reorders the flags before forwarding, so BuildProductInfo(a, b, c, d) calls
		/// CreateProductInfo(b, d, a, c). For example, (true, false, false, false) becomes (false,
		/// false, true, false), which goes unchanged to BclForwarders.BuildChecksum.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildProductInfo(bool option1, bool option2, bool option3, bool option4)
		{
			return (string)CreateProductInfo(option2, option4, option1, option3);
		}

		/// <summary>
		/// The private constructor blocks construction from outside the class. Any instance it
		/// creates still calls Bootstrap.Startup.Initialize again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private LicenseManager()
		{
			FlushTelemetry();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static LicenseManager()
		{
			// Runs before any field is assigned, so code reached from Initialize sees default CLR
			// values rather than the defaults set below.
			FlushTelemetry();
			isLicensed = false;
			isTrialActive = false;
			isRegistered = false;
			isConfirmed = false;
			isBlocked = false;
			isVerificationPending = false;
			failedAttempts = 0;
			remainingDays = 0;
			productKey = StringResources.StringLookup.GetString(64718);
			errorMessage = StringResources.StringLookup.GetString(64770);
			licenseVersion = 1;
			usageCount = 0;
			maxDevices = 1;
			licenseKind = TrialLicensing.TrialTimeUnit.Trial_Days;
			// The trial start is set to the local time at type initialization, not to a stored
			// date, until SetTrialStartDate replaces it.
			trialStartDate = GetCurrentTime();
			configValues = new SortedList();
			licenseData = new byte[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentTime()
		{
			// Returns local time, not UTC, so values depend on the machine's time zone.
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		/// <summary>
		/// Casts both arguments to Delegate. Combine returns the other operand when one is null and
		/// null when both are null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineDelegates(object first, object second)
		{
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveDelegate(object source, object value)
		{
			return Delegate.Remove((Delegate)source, (Delegate)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchStoredLicenseKey()
		{
			return VerificationKit.LicenseVerifier.GetStoredLicenseKey();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompareLicenseDataInternal(object first, object second)
		{
			return VerificationKit.LicenseVerifier.CompareLicenseData(first, second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ValidateLicenseInternal(object license)
		{
			return VerificationKit.LicenseVerifier.ValidateLicense(license);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object stream)
		{
			return ((Stream)stream).Length;
		}

		/// <summary>
		/// Returns the number of bytes actually read, which can be fewer than count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadStream(object stream, object buffer, int offset, int count)
		{
			return ((Stream)stream).Read((byte[])buffer, offset, count);
		}

		/// <summary>
		/// Closes the stream passed in, which releases the file handle opened by LoadLicenseFile.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyLoadedLicense(object data)
		{
			ApplyLicenseData(data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateProductInfo(bool option1, bool option2, bool option3, bool option4)
		{
			return App.Diagnostics.BclForwarders.BuildChecksum(option1, option2, option3, option4);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushTelemetry()
		{
			Bootstrap.Startup.Initialize();
		}

		/// <summary>
		/// Receives raw license bytes. The field that stores handlers of this type is
		/// licenseLoaded.
		/// </summary>
		public delegate void LicenseDataHandler(byte[] license);

		public delegate bool ActivationCodeValidator(string code);

		/// <summary>
		/// Takes no arguments and returns a string. Handlers of this type are stored in
		/// hardwareIdRequested.
		/// </summary>
		public delegate string HardwareIdProvider();

		/// <summary>
		/// Takes a hardware ID and a confirmation code and returns a bool. Handlers of this type
		/// are stored in confirmationRequested.
		/// </summary>
		public delegate bool ConfirmationValidator(string harwareID, string confirmationCode);
	}
}
