/*
 * Stores login credentials and card account details as secret-key entries in a password-protected
 * Java KeyStore that is persisted to one private app file, and keeps sign-in flags and the
 * preferred country in default shared preferences. Create must run first: it sets the context and
 * loads the store from the file, or an empty store when there is none. Every write sets or deletes
 * an entry in memory and then rewrites the whole file under a static lock. Entries are told apart
 * by alias suffix: accounts end in "-" plus servID, card details in "--" plus servID. HardSignOut
 * clears cookies, the Akavache cache and the resolved services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Runtime;
using Akavache;
using Java.IO;
using Java.Security;
using Javax.Crypto;
using Newtonsoft.Json;
using NorviVio.Platform.Models;
using TelmeZo;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.Braritra;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TelmeZo.Models.International;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace NorviVio {
	public class KeychainService: IKeychainService, IKeychainProvider {

		private Context context;
		private KeyStore ks;
		private KeyStore.PasswordProtection prot;
		/// <summary>
		/// Static, so loads and file writes from different instances are serialised against each
		/// other.
		/// </summary>
		private static readonly object fileLock = new object();
		private const string FileName = "Welvalin.BrariTra.Account";
		/// <summary>
		/// Used both as the KeyStore file password and for each entry's PasswordProtection, so a
		/// file written with one value can't be read with another.
		/// </summary>
		private static char[] Pin = "<keystore-password>".ToCharArray();
		/// <summary>
		/// Cached JNI method ID for KeyStore.load(InputStream, char[]), looked up on first use in
		/// LoadEmptyKeyStore and reused afterwards.
		/// </summary>
		private static IntPtr id_load_Ljava_io_InputStream_arrayC;
		private readonly IAppCenterLoggingProvider _appCenterLoggingProvider;

        /// <summary>
        /// Suffix part of every alias built by MakeAlias and matched by both searches.
        /// </summary>
        private string servID = "N3xtP8y";

		public KeychainService(IAppCenterLoggingProvider appCenterLoggingProvider) {
			_appCenterLoggingProvider = appCenterLoggingProvider;
		}

		/// <summary>
		/// Must be called before any member that touches ks, prot or context; calling it again, as
		/// ClearKeychain does, replaces the in-memory store with whatever the file holds at that
		/// moment.
		/// </summary>
		public void Create(Context context) {
			this.context = context;

			ks = KeyStore.GetInstance(KeyStore.DefaultType);
			prot = new KeyStore.PasswordProtection(Pin);
			
			try {
				lock (fileLock) {
					if (!FileExists(context, FileName)) {
						LoadEmptyKeyStore(Pin);
					} else {
						using (Stream stream = context.OpenFileInput(FileName)) {
							ks.Load(stream, Pin);
						}
					}
				}
			} catch(Java.IO.FileNotFoundException) {
				// A file that disappears between the FileExists check and the open still yields an
				// empty, usable store.
				LoadEmptyKeyStore(Pin);
			} catch(Java.IO.IOException) {
			}
		}

		/// <summary>
		/// Clears the session's card details and PinEnabled even when there is no file; returns
		/// false only when the file was absent, otherwise the result of File.Delete. Create then
		/// reloads from the deleted file, giving an empty store, so every account and card entry is
		/// gone.
		/// </summary>
		public Boolean ClearKeychain(Boolean isBrariTra = false) {
			ClientSession.Current.BrariTraAccountDetails = null;
			this.PinEnabled = false;
			Boolean val = true;
			if(FileExists(context, FileName)) {
				Java.IO.File f = context.GetFileStreamPath(FileName);
				if(f != null || f.Exists()) {
					val = f.Delete();
					Create(context);
				}
				return val;
			}
			return false;
		}

		public Tuple<String, String> GetUsernamePasswordFromKeychain() {
			// Result does not wait, since the task is already complete. The list is sorted
			// ordinally by username, so this returns the smallest username, not the latest saved:
			// "Zed" sorts before "amy" because uppercase comes first.
			var task = FindAccountsForServiceAsync();
			Account account = task?.Result?.FirstOrDefault();
			if(account != null) {
				return new Tuple<string, string>(account.Username, account.Password);
			}
			return null;
		}

        public Tuple<String, String> GetUsernamePasswordFromKeychain(string genericIdentifier)
        {
            var task = FindAccountsForServiceAsync();
            // Matches the stored Pin exactly; accounts saved with an empty pin match only an empty
            // identifier.
            Account account = task?.Result?.Where(a => a.Pin == genericIdentifier)?.FirstOrDefault();
            if (account != null)
            {
                return new Tuple<string, string>(account.Username, account.Password);
            }
            return null;
        }

		/// <summary>
		/// The whole keychain is wiped, card details included, and only the first account is
		/// written back with the new pin. Save's different-account check then finds the store
		/// empty, so it does not clear again, and PinEnabled ends true after ClearKeychain had set
		/// it false.
		/// </summary>
		public Boolean ResetPin(string newPIN) {
			var task = FindAccountsForServiceAsync();
			Account account = task?.Result?.FirstOrDefault();
			if(account != null) {
				Account newAccount = new Account(){
					Username = account.Username,
					Password = account.Password,
					Pin = newPIN
				};
				ClearKeychain();
				Save(newAccount);
				this.PinEnabled = true;
				return true;
			}
			return false;
		}


		public Boolean SaveToKeychain(string username, string password) {
			// The log carries the username and only whether a password was given, not the password
			// itself.
			if(string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) {
				_appCenterLoggingProvider.TrackEvent("KeychainService", $"Username: {username}. Password exists: {(!string.IsNullOrEmpty(password)).ToString()}.", methodName: "SaveToKeychain(string username, string password)");
				return false;
			}

			var task = FindAccountsForServiceAsync();
			Account existingAccount = task?.Result?.FirstOrDefault();
			// This comparison is ordinal and case-sensitive, so saving "Alice" over a stored
			// "alice" drops the saved pin; Save's own check trims and lowercases both names, so it
			// does not clear the keychain in that case.
			if(existingAccount == null || existingAccount?.Username != username) {
				Save(new Account() {
					Username = username, Password = password, Pin = String.Empty,
				});
			} else {
				Save(new Account() {
					Username = username, Password = password, Pin = existingAccount.Pin
				});
			}		
			return true;
		}

        /// <summary>
        /// When traditional signIn is used, we save the same details under pinId
        /// So that if the users later disables pin authentication on a card payment,
        /// They don't need to reauthenticate
        /// </summary>
        /// <param name="pinId"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public Boolean SaveToKeychain(string pinId, string username, string password) {
			// All three values are required; pinId is stored as the account's Pin, which the
			// one-argument GetUsernamePasswordFromKeychain overload matches against.
			if(string.IsNullOrEmpty(pinId) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) {
				_appCenterLoggingProvider.TrackEvent("KeychainService", $"Username: {username}. Password exists: {(!string.IsNullOrEmpty(password)).ToString()}. Pin exists: {(!string.IsNullOrEmpty(pinId)).ToString()}.", methodName: "SaveToKeychain(string pinId, string username, string password)");
				return false;
			}

			Save(new Account() {
				Username = username, Password = password, Pin = pinId
			});
			return true;
		}

		/// <summary>
		/// Any exception, such as one from a null context, is reported as false.
		/// </summary>
		public bool FileExists(Context context, string filename) {
			try {
				Java.IO.File f = context.GetFileStreamPath(filename);
				if(f != null && f.Exists()) {
					return true;
				}
				return false;
			} catch(System.Exception) {
				return false;
			}
		}

		/// <summary>
		/// Calls KeyStore.load(null, pin) through raw JNI, which initializes an empty store. The
		/// null stream is passed as IntPtr.Zero; afterwards the Java char array is copied back into
		/// pin and its local reference released.
		/// </summary>
		private void LoadEmptyKeyStore(char[] pin) {
			if (id_load_Ljava_io_InputStream_arrayC == IntPtr.Zero)
				id_load_Ljava_io_InputStream_arrayC = JNIEnv.GetMethodID (ks.Class.Handle, "load", "(Ljava/io/InputStream;[C)V");
			IntPtr native_p0 = IntPtr.Zero;
			IntPtr native_p1 = JNIEnv.NewArray (pin);
			JNIEnv.CallVoidMethod  (ks.Handle, id_load_Ljava_io_InputStream_arrayC, new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			if (pin != null) {
				JNIEnv.CopyArray (native_p1, pin);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			
		}

		/// <summary>
		/// Serialises the entire in-memory store to the private file, overwriting it; each mutating
		/// method calls this right after changing ks.
		/// </summary>
		protected void Save() {
			lock(fileLock) {
				using(Stream f = context.OpenFileOutput(FileName, FileCreationMode.Private | FileCreationMode.Private)) {
					ks.Store(f, Pin);
					f.Flush();
					f.Close();
				}
			}
		}

		/// <summary>
		/// Synchronous wrapper; the async version completes immediately anyway.
		/// </summary>
		public IEnumerable<Account> FindAccountsForService() {
			return FindAccountsForServiceAsync().Result;
		}

		public void Save(Account account) {
			// Runs before the write: if the first stored account has a different username,
			// ignoring case and surrounding spaces, the whole keychain and the pin and card flags
			// are cleared first.
			CheckForDifferentAccountUsageAndSignoutOfBrariTra(account);
			SaveAsync(account);
		}

		public void Delete(Account account) {
			DeleteAsync(account);
		}

		public void CheckForDifferentAccountUsageAndSignoutOfBrariTra(Account account) {
			//Check if Account used is the same one
			Tuple<string, string> credentials = this.GetUsernamePasswordFromKeychain();
			string keychainUsername = credentials?.Item1?.Trim()?.ToLower();
			// Only the first stored account is compared; with an empty store credentials is null
			// and nothing is cleared.
			if(keychainUsername != null && keychainUsername != account.Username.Trim().ToLower()) {
				TelmeZo.Models.ClientSession.Current.IsPinEnabled = false;
				ClearKeychain(/*isBrariTra:*/true);
				this.PinEnabled = false;
                this.CardEnabled = false;
			}
		}

		/// <summary>
		/// Builds the list synchronously and wraps it in a completed task; when Create has not set
		/// ks the list is empty.
		/// </summary>
		public Task<List<Account>> FindAccountsForServiceAsync() {
			var accounts = new List<Account>();
			string pinEnding = $"-{servID}";
			var aliasesEnum = ks?.Aliases();
			while(aliasesEnum != null && aliasesEnum.HasMoreElements) {
				var aliasObject = aliasesEnum.NextElement();
				string aliasString = aliasObject?.ToString();
				// With servID S, "bob-S" passes, while a card alias "1234--S" also ends in "-S"
				// but is excluded by the "--S" test.
				if(aliasString?.EndsWith(pinEnding, System.StringComparison.Ordinal) == true && !aliasString.EndsWith($"-{pinEnding}", System.StringComparison.Ordinal)) {
					var entry = ks.GetEntry(aliasString, prot) as KeyStore.SecretKeyEntry;
					if(entry != null) {
						byte[] bytes = entry.SecretKey.GetEncoded();
						Account accountResponse = Account.Deserialize(System.Text.Encoding.UTF8.GetString(bytes));
						accounts.Add(accountResponse);
					}
				}
			}
            // important to sort the searching else signing into the app when users have multiple accounts gives the wrong account
            accounts.Sort(delegate(Account a, Account b) { return String.Compare(a.Username, b.Username, StringComparison.Ordinal); });
			return Task.FromResult(accounts);
		}

		/// <summary>
		/// Requires Create to have run, as ks is used without a null check. Results are not sorted,
		/// so their order follows the store's alias enumeration.
		/// </summary>
		public Task<List<BrariTraAccountDetailsResponse>> FindBrariTraAccountDetailsForServiceAsync() {
			var accountDetails = new List<BrariTraAccountDetailsResponse>();
			string pinEnding = $"--{servID}";
			var aliasesEnum = ks.Aliases();
			while(aliasesEnum.HasMoreElements) {
				var aliasObject = aliasesEnum.NextElement();
				string aliasString = aliasObject.ToString();
				if(aliasString.EndsWith(pinEnding)) {
					var entry = ks.GetEntry(aliasString, prot) as KeyStore.SecretKeyEntry;

					if(entry != null) {
						byte[] bytes = entry.SecretKey.GetEncoded();
						BrariTraAccountDetailsResponse accountResponse = BrariTraAccountDetailsResponse.Deserialize(System.Text.Encoding.UTF8.GetString(bytes));
						accountDetails.Add(accountResponse);
					}
				}
			}
			return Task.FromResult(accountDetails);
		}


		/// <summary>
		/// Nothing is written without a username; failures go to the logging provider and the
		/// returned task carries false. Because the alias depends only on the username, saving
		/// again for the same name replaces the earlier entry.
		/// </summary>
		public Task SaveAsync(Account account) {
			if(!string.IsNullOrEmpty(account?.Username)) {
				string alias = MakeAlias(account, servID);
				var secretKey = new SecretAccount(account);
				var entry = new KeyStore.SecretKeyEntry(secretKey);

				if(!string.IsNullOrEmpty(alias) && entry != null && prot != null) {
					ks.SetEntry(alias, entry, prot);
					Save();
					return Task.FromResult(true);
				} else {
					string message = $"Could Not SaveAsync: Account = {(!string.IsNullOrEmpty(account?.Username) ? "ok" : "null or empty")}, alias = {(!string.IsNullOrEmpty(alias) ? "ok" : "null or empty")}, secretKey = {(secretKey != null ? "ok" : "null")}, entry = {(entry != null ? "ok" : "null")}, prot = {(prot != null ? "ok" : "null")}, Context = {(context != null ? "ok" : "Create wasn't called")}";
					_appCenterLoggingProvider.TrackEvent("KeychainService", message, methodName: "SaveAsync(Account account)");
				}
			} else {
				string message = $"Could Not SaveAsync: Account = {(account != null ? "ok" : "null")}, Name = {(!string.IsNullOrEmpty(account?.Username) ? "ok" : "null or empty")}, Context = {(context != null ? "ok" : "Create wasn't called")}";
				_appCenterLoggingProvider.TrackEvent("KeychainService", message, methodName: "SaveAsync(Account account)");
			}
			return Task.FromResult(false);
		}

		/// <summary>
		/// The alias comes from the username only, so any Account with the same username deletes
		/// the stored entry.
		/// </summary>
		public Task DeleteAsync(Account account) {
			string alias = MakeAlias(account, servID);
			ks.DeleteEntry(alias);
			Save();
			return Task.FromResult(true);
		}

		/// <summary>
		/// Username "bob" with servID S gives "bob-S".
		/// </summary>
		private static string MakeAlias(Account account, String pin) {
			return $"{account.Username}-{pin}";
		}

		/// <summary>
		/// Card number "1234" with servID S gives "1234--S"; the double dash keeps card entries
		/// apart from account entries in the searches.
		/// </summary>
		private static string MakeAlias(BrariTraAccountDetailsResponse brariTraAccountDetailsResponse, String pin) {
			return $"{brariTraAccountDetailsResponse.CardNumber}--{pin}";
		}

		/// <summary>
		/// Saves the braritra settings.
		/// </summary>
		/// <returns><c>true</c>, if braritra settings was saved, <c>false</c> otherwise.</returns>
		/// <param name="brariTraAccountDetailsResponse">Braritra account details response.</param>
		public bool SaveBrariTraAccountDetailsResponse(BrariTraAccountDetailsResponse brariTraAccountDetailsResponse) {
			// One entry per card number; saving again for the same card overwrites it, then the
			// whole store is written to file.
			string alias = MakeAlias(brariTraAccountDetailsResponse, servID);
			var entry = new KeyStore.SecretKeyEntry(new SecretBrariTraAccountDetailsResponse(brariTraAccountDetailsResponse));
			ks.SetEntry(alias, entry, prot);
			Save();
			return true;
		}

		/// <summary>
		/// Should be used rarely, instead get BrariTraAccountDetails from ClientSession.Curret.BrariTraAccountDetails
		/// This is here, because Android creates a new Cient session when you closes the app and reopens it, 
		/// or this object is unpopulated on a recall of Login 
		/// </summary>
		/// <returns>The braritra settings.</returns>
		public BrariTraAccountDetailsResponse GetBrariTraAccountDetailsResponse() {
			var task = FindBrariTraAccountDetailsForServiceAsync();
			// Skips entries with no card number and returns the first remaining one, or null when
			// none is left.
			BrariTraAccountDetailsResponse accountDetails = task?.Result?.Where(a => !string.IsNullOrEmpty(a.CardNumber)).FirstOrDefault();


			if(accountDetails != null) {
				return accountDetails;
			}
			return null;
		}


		/// <summary>
		/// Saving boolean corresponding to being abel to show a BrariTraLoginView instead of just an Login View,
		/// this is because the user can have a BrariTraUser with prefered pin = ON but it's account didnt have permision to use pin or
		/// default user with doesnt have brariTra account but does have preferencd pin ON
		/// </summary>
		/// <value><c>true</c> if pin enabled; otherwise, <c>false</c>.</value>
		public bool PinEnabled {
			get {
				return GetSharedPreferencesManager().GetBoolean("BrariTraPinEnabled", false);
			}
			// Commit writes the preference synchronously, so the flag survives an app restart as
			// soon as the setter returns.
			set {
				GetSharedPreferencesManager().Edit().PutBoolean("BrariTraPinEnabled", value).Commit();
			}
		}

        public bool CardEnabled
        {
            get
            {
                return GetSharedPreferencesManager().GetBoolean("CardEnabled", false);
            }
            set
            {
                GetSharedPreferencesManager().Edit().PutBoolean("CardEnabled", value).Commit();
            }
        }

        //A flag to reflect if user is logged in via BrariTra. Saved as a preference so that it persists between
        //android app relaunches.
        public bool BrariTraUserSignedIn {
			get {
				return GetSharedPreferencesManager().GetBoolean("BrariTraUserSignedIn", false);
			}
			set {
				GetSharedPreferencesManager().Edit().PutBoolean("BrariTraUserSignedIn", value).Commit();
			}
		}

		/// <summary>
		/// Always reads false and ignores writes.
		/// </summary>
		public bool BrariTraTooltipShown {
			get {
				return false;
			}
			set {
			}
		}

		/// <summary>
		/// Uses the application context, so the preference-backed members work even before Create
		/// supplies a context.
		/// </summary>
		private ISharedPreferences GetSharedPreferencesManager() {
			return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);
		}

		/// <summary>
		/// Hard sign out. Removes all cache and other data stored in akavache and context data of services 
		/// This method is needed since when users logs out and then logs in with diferent account, chace still have some data from
		/// User that logged out, then having this method and ability to remove all cache on Sign in we can avoid this problem
		/// </summary>
		public async Task HardSignOut(bool isBrariTra = false) {

			// Steps run in order; an exception in any step skips the remaining steps and is
			// swallowed, so the task still completes normally.
			try {
				//remove all cookies from cookie manager
				Android.Webkit.CookieManager.Instance.RemoveAllCookie();
				BaseServiceCookieHelper.VisitorCookie = null;
				BaseServiceCookieHelper.CookieUri = null;
				BaseServiceCookieHelper.WelvalinCookie = new System.Net.Cookie();
				BaseServiceCookieHelper.ClearGlobalCookies();
				BaseServiceCookieHelper.semaphore = new object();

				//first reset all context data of services  
				await BlobCache.LocalMachine.InvalidateAll();

				//then clear contents of akavache
				await BlobCache.LocalMachine.Flush();

				this.ResetServices();

				// Re-adds the app-mode cookie for the catalogue host right after every cookie was
				// removed above.
				Uri baseAdress = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ICatalogueService>() as CatalogueService).BaseAddress;
				Android.Webkit.CookieManager.Instance.SetCookie(baseAdress.Host, "UKAppMode=true" + ";Domain=" + baseAdress.Host);

				await ClientSession.Current.ResetUser(isBrariTra);
			} catch(Exception ex) {

			}

		}


		/// <summary>
		/// Resets the app settings provider, then six resolved services; each interface is cast to
		/// its concrete class before ResetService is called.
		/// </summary>
		private void ResetServices() {
			//readd default appsitting provider
			ClientSession.Current.ResetAppSettingsProvider();

			//local data
			CatalogueService catalogue = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ICatalogueService>() as CatalogueService);
			OrderService order = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IOrderService>() as OrderService);
			TrackingService tracking = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ITrackingService>() as TrackingService);
			HelpService helpItems = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IHelpService>() as HelpService);
			StoreService stores = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IStoreService>() as StoreService);
			SearchService search = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ISearchService>() as SearchService);

			order.ResetService();
			catalogue.ResetService();
			tracking.ResetService();
			helpItems.ResetService();
			stores.ResetService();
			search.ResetService();
			
		
		}

		public async Task<bool> SaveUserPreferredCountry(Country country) {
			
			TelmeZo.Infrastructure.AppSettingsProvider.PrefCountryResolved = false;
			string countryString = Newtonsoft.Json.JsonConvert.SerializeObject(country);
			bool clear = GetSharedPreferencesManager().Edit().PutString("PREF_COUNTRY_KEY", countryString).Commit();

			// A change from a known country to a different name triggers a full HardSignOut; a
			// first choice or the same name only resets services. The Commit result is returned
			// either way.
			if(ClientSession.Current?.Country?.Name != null && ClientSession.Current?.Country?.Name != country.Name) {
				await ClientSession.Current.keychainService?.HardSignOut(); //this reinits ClientSession.Current.Country
			} else {
				ResetServices();
			}
			
			return clear;
			
		}

		public async Task<Country> GetUserPreferredCountry() {
			// Returns null when nothing is stored or when the stored JSON cannot be deserialized.
			string countryString = GetSharedPreferencesManager().GetString("PREF_COUNTRY_KEY", string.Empty);
			try {
				if(!String.IsNullOrEmpty(countryString)) {
					return JsonConvert.DeserializeObject<Country>(countryString);
				}

			} catch(Exception ex) {
			}
			return null;
		}

		/// <summary>
		/// Both GUID methods run synchronously; the async signature only wraps the result.
		/// </summary>
		public async Task<bool> SaveGUID(string GUID) {
			return GetSharedPreferencesManager().Edit().PutString("GUID", GUID).Commit();
		}

		public async Task<string> GetGUID() {
			return GetSharedPreferencesManager().GetString("GUID", string.Empty);
		}

	}
}
