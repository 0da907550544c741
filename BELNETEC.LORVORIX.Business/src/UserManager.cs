/*
 * Keeps the process-wide user state: a lazily loaded cache of all users from UserMapper, and the
 * user who is logged in now. Lookups and create/update calls go through InitializeUsers, which
 * loads the cache on first use; CreateUser reloads it afterwards. LoginUser replaces any current
 * user, writes an audit entry and raises UserLoginEvent. The remote CCI login and vessel-list
 * requests send a serialized message through CommunicationsManager. Each then blocks on a wait
 * handle until a response handler stores the reply or the timeout passes. ValidateCertificate
 * extracts the CN text that LoadOrCreateCertifiedUser uses as the login name of a local user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using BELNETEC.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Business
{
	public static class UserManager
	{
		#region Class auxiliar EventArgs
		public class UserLoginEventArgs : EventArgs
		{
			public UserLoginEventArgs()
			{
			}

			public UserLoginEventArgs(bool switchUser)
			{
				IsSwitchUser = switchUser;
			}

			public bool IsSwitchUser { get; set; }

		}
		#endregion

		#region Events
		/// <summary>
		/// Raised at the end of LoginUser with typeof(UserManager) as sender; the args tell whether
		/// the login replaced an earlier user.
		/// </summary>
		public static event EventHandler<UserLoginEventArgs> UserLoginEvent = null;
		#endregion

		#region Constants
		/// <summary>
		/// Timeout in milliseconds for the CCI vessels list message exchange.
		/// </summary>
		private const Int32 CCIGetVesselsListTiemoutMS = 300000; // 5 minutes

		/// <summary>
		/// Timeout in milliseconds for the CCI Login messge exchange.
		/// </summary>
		private const Int32 CCILoginTiemoutMS = 300000; // 5 minutes
		#endregion

		#region Properties
		#endregion

		#region Private members
		/// <summary>
		/// Cache of every user loaded from UserMapper; null until the first successful load, and
		/// left at its previous value if a later load fails.
		/// </summary>
		private static List<User> mAllUsers = null;

		/// <summary>
		/// Current session user, set by LoginUser or SetTempUser and cleared by LogoutUser.
		/// </summary>
		private static User mLoggedUser = null;

		/// <summary>
		/// Signalled by the response handlers; auto-reset, so each Set releases one wait. These
		/// handles and the received-message fields below are shared by every call.
		/// </summary>
		private static EventWaitHandle eventWaitLoginResp = new EventWaitHandle(false, EventResetMode.AutoReset);
		private static EventWaitHandle eventWaitVesselsListResp = new EventWaitHandle(false, EventResetMode.AutoReset);

		private static LoginResponseMessage receivedLoginRespMsg = null;
		private static GetVesselsListResponseMessage receivedVesselsListRespMsg = null;
		#endregion

		#region Public members
		public static User LoggedUser
		{
			get { return mLoggedUser; }
		}

		public static Boolean IsLoggedUserAdmin
		{
			// Dereferences mLoggedUser, so it assumes a user is logged in; the same holds for the
			// other role checks.
			get { return mLoggedUser.Type == UserType.Administrator; }
		}

		public static Boolean IsLoggedUserInspector
		{
			get { return mLoggedUser.Type == UserType.Inspector; }
		}

		public static Boolean IsLoggedUserObserver
		{
			get { return mLoggedUser.Type == UserType.Observer; }
		}

		public static Boolean IsLoggedUserExtrenal
		{
			get { return IsLoggedUserInspector || IsLoggedUserObserver; }
		}
		#endregion

		#region Initialize
		private static Boolean InitializeUsers()
		{
			return InitializeUsers(true);
		}

		private static Boolean InitializeUsers(Boolean ignoreIfInitialized)
		{
			// Passing false forces a reload, which CreateUser does so the new row shows up in the
			// cache.
			if (mAllUsers != null && ignoreIfInitialized)
			{
				return true;
			}

			try
			{
				try
				{
					mAllUsers = UserMapper.Instance.LoadAll();
				}
				catch
				{
					// Load failures return false here without being logged.
					return false;
				}

				return true;
			}
			catch (Exception exception)
			{
				Logger.WriteError(exception);
				return false;
			}
		}
		#endregion

		#region GetAllUsers
		public static Boolean GetAllUsers(out List<User> users)
		{
			users = null;

			if (!InitializeUsers())
			{
				return false;
			}

			// Hands out the cached list itself, so changes made by the caller alter the cache.
			users = mAllUsers;

			return true;
		}
		#endregion

		#region GetUser
		public static User GetUser(String loginName)
		{
			if (!InitializeUsers())
			{
				return null;
			}

			foreach (User user in mAllUsers)
			{
				// Case-insensitive match, made by lowering both sides; the first match wins.
				if (user.LoginName.ToLower() == loginName.ToLower())
				{
					return user;
				}
			}

			return null;
		}
		#endregion

		#region CreateUser
		public static Boolean CreateUser(User user)
		{
			if (!InitializeUsers())
			{
				return false;
			}

			try
			{
				UserMapper.Instance.Insert(user, null);
			}
			catch
			{
				return false;
			}

			// Create audit is only inserted when a user is logged in
			if (mLoggedUser != null)
			{
				AuditOperationManager.Insert(AuditOperationCode.UserCreate, user.UserName);
			}

			// Reloads the cache so the inserted user can be found, and the reload's outcome
			// becomes this method's result.
			return InitializeUsers(false);
		}
		#endregion

		#region UpdateUser
		public static Boolean UpdateUser(User user, AuditOperationCode operationCode)
		{
			if (!InitializeUsers())
			{
				return false;
			}

			try
			{
				UserMapper.Instance.Update(user, null);
			}
			catch
			{
				return false;
			}

			// AuditOperationCode.None skips the audit, as LoadOrCreateCertifiedUser uses it.
			if (operationCode != AuditOperationCode.None)
			{
				AuditOperationManager.Insert(operationCode, user.UserName);
			}

			// The cache is not reloaded, so it shows the change only when user is the very object
			// held in the cache.
			return true;
		}
		#endregion

		#region LoginUser
		/// <summary>
		/// Login user.
		/// If a user is currently logged in, logout will be made automaticaly for the 
		/// current user and login will be made for the new user.
		/// </summary>
		/// <param name="user">User to be logged in</param>
		/// <returns>Always true</returns>
		public static Boolean LoginUser(User user)
		{
			Boolean switchUser = false;

			// An existing session is closed first, which writes its logout audit, and the event
			// then reports IsSwitchUser = true.
			if (mLoggedUser != null)
			{
				LogoutUser();
				switchUser = true;
			}

			mLoggedUser = user;

			// The audit code depends on the role: inspector, observer, or the plain login code for
			// every other type.
			if (user.Type == UserType.Inspector)
			{
				AuditOperationManager.Insert(AuditOperationCode.UserLoginAsInspector);
			}
			else if (user.Type == UserType.Observer)
			{
				AuditOperationManager.Insert(AuditOperationCode.UserLoginAsObserver);
			}
			else
			{
				AuditOperationManager.Insert(AuditOperationCode.UserLogin);
			}

			if (UserLoginEvent != null)
			{
				UserLoginEvent.Invoke(typeof(UserManager), new UserLoginEventArgs(switchUser));
			}

			return true;
		}

		public static Boolean LoginCCIUser(String userName, String password, VesselID vesselID)
		{
			if (String.IsNullOrEmpty(userName))
			{
				throw new ArgumentNullException("userName");
			}
			if (String.IsNullOrEmpty(password))
			{
				throw new ArgumentNullException("password");
			}
			if (vesselID == null)
			{
				throw new ArgumentNullException("vesselID");
			}

			Boolean authn = false;

			try
			{
				LoginMessage loginMsg = new LoginMessage(userName, password, vesselID.MTMID);
				System.Collections.BitArray msgBits = loginMsg.Serialize();

				// The login handler is subscribed only for this exchange and is removed after a
				// reply arrives.
				CommunicationsManager.CCIResponseMessageReceived ccirsp = new CommunicationsManager.CCIResponseMessageReceived(
					Instance_OnCCILoginResponseReceived);

				CommunicationsManager.Instance.OnCCIResponseMessageReceived += ccirsp;

				// Clearing the field and resetting the handle before sending keeps a stale reply
				// or signal from an earlier call from being taken as this call's answer.
				receivedLoginRespMsg = null;
				eventWaitLoginResp.Reset();
				CommunicationsManager.Instance.SendMessage(MessageTypeEnum.Login, "Login", msgBits, false);
				// Blocks this thread for up to CCILoginTiemoutMS (300000 ms) until
				// Instance_OnCCILoginResponseReceived sets the handle; the field, not the wait's
				// return value, decides the outcome.
				eventWaitLoginResp.WaitOne(CCILoginTiemoutMS);

				if (receivedLoginRespMsg != null)
				{
					authn = receivedLoginRespMsg.ValidAuthentication;
				}
				else
				{
					// No reply within the timeout becomes UserLoginTimeoutException, which the
					// catch below logs and rethrows.
					throw new UserLoginTimeoutException();
				}

				CommunicationsManager.Instance.OnCCIResponseMessageReceived -= ccirsp;
			}
			catch (Exception e)
			{
				Logger.WriteError("Login to CCI by Remoting error.", e);
				throw;
			}

			// A successful remote check yields an in-memory Administrator user with only the login
			// name set; it is not written through UserMapper here.
			if (authn)
			{
				User user = new User();
				user.LoginName = userName;
				user.Type = UserType.Administrator;

				authn = LoginUser(user);
			}

			return authn;
		}
		private static void Instance_OnCCILoginResponseReceived(Message msg, Int32 originalMessageID)
		{
			// Only the exact LoginResponseMessage type is accepted; other replies on the same
			// event are ignored and the wait goes on.
			if (((Object)msg).GetType() == typeof(LoginResponseMessage))
			{
				receivedLoginRespMsg = (LoginResponseMessage)msg;
				eventWaitLoginResp.Set();
			}
		}

		private static void Instance_OnCCIVesselsListResponseReceived(Message msg, Int32 originalMessageID)
		{
			if (((Object)msg).GetType() == typeof(GetVesselsListResponseMessage))
			{
				receivedVesselsListRespMsg = (GetVesselsListResponseMessage)msg;

				eventWaitVesselsListResp.Set();
			}
		}

		/// <summary>
		/// Thrown by LoginCCIUser when no login reply arrives in time.
		/// </summary>
		public class UserLoginTimeoutException : ApplicationException
		{
			public UserLoginTimeoutException()
				: base()
			{
			}
		}

		#endregion

		#region LogoutUser
		public static Boolean LogoutUser()
		{
			if (mLoggedUser != null)
			{
				AuditOperationManager.Insert(AuditOperationCode.UserLogout);
			}

			mLoggedUser = null;
			AuditOperationManager.Insert(AuditOperationCode.UserLogout);

			return true;
		}
		#endregion

		#region GetVesselsList
		public static List<VesselID> GetVesselsList()
		{
			// Starts empty, so a timed-out request returns an empty list instead of throwing,
			// unlike LoginCCIUser.
			List<VesselID> vesselsList = new List<VesselID>();

			try
			{
				GetVesselsListMessage getVesselsListMsg = new GetVesselsListMessage();
				System.Collections.BitArray msgBits = getVesselsListMsg.Serialize();

				CommunicationsManager.CCIResponseMessageReceived ccirsp = new CommunicationsManager.CCIResponseMessageReceived(
					Instance_OnCCIVesselsListResponseReceived);

				CommunicationsManager.Instance.OnCCIResponseMessageReceived += ccirsp;

				receivedVesselsListRespMsg = null;
				eventWaitVesselsListResp.Reset();
				CommunicationsManager.Instance.SendMessage(MessageTypeEnum.GetVesselsList,
					"Pedido de lista de embarcações", msgBits, false);
				// Waits up to CCIGetVesselsListTiemoutMS (300000 ms) for
				// Instance_OnCCIVesselsListResponseReceived to store the reply.
				eventWaitVesselsListResp.WaitOne(CCIGetVesselsListTiemoutMS);

				if (receivedVesselsListRespMsg != null)
				{
					vesselsList = receivedVesselsListRespMsg.VesselsList;
				}

				CommunicationsManager.Instance.OnCCIResponseMessageReceived -= ccirsp;
			}
			catch (Exception e)
			{
				Logger.WriteError("Error getting Vessels list from CCI.", e);
				throw;
			}

			return vesselsList;
		}
		#endregion

		#region GetUserName
		public static String GetUserName(Int32 userID)
		{
			// Returns null both when the cache cannot be loaded and when no user has this ID.
			if (!InitializeUsers())
			{
				return null;
			}

			foreach (User user in mAllUsers)
			{
				if (user.ID == userID)
				{
					return user.UserName;
				}
			}

			// unknown user name
			return null;
		}
		#endregion

		#region SetTempUser
		public static void SetTempUser(User user)
		{
			// Sets the session user directly, with no audit entry and no UserLoginEvent, unlike
			// LoginUser.
			mLoggedUser = user;
		}
		#endregion

		#region CryptPassword
		public static String CryptPassword(String passwordPlain)
		{
			String passwordCrypted = String.Empty;

			// Lower-casing first makes the result case-insensitive: "Ab" and "aB" give the same
			// output.
			passwordPlain = passwordPlain.ToLower();

			for (Int32 i = 0; i < passwordPlain.Length; i++)
			{
				// Each char becomes its UTF-16 code as four lowercase hex digits, e.g. "ab" gives
				// "0061" + "0062" = "00610062". A char above 0x7FFF makes Convert.ToInt16 throw
				// OverflowException.
				passwordCrypted +=
					String.Format("{0:x4}", Convert.ToInt16(passwordPlain[i]));
			}

			return passwordCrypted;
		}
		#endregion

		#region ValidateCertificate
		public static bool ValidateCertificate(String filePath, UserType userType,
			out String inspectorNameAndNumber, out String certificateThumbprint, out String errorMessage)
		{
			// All out values start null so every early false return leaves them defined; the
			// thumbprint is set before the name checks, so it is filled even when they fail.
			inspectorNameAndNumber = null;
			errorMessage = null;
			certificateThumbprint = null;

			try
			{
				X509Certificate2 observerCertificate = new X509Certificate2(filePath, "<CERTIFICATE_PASSWORD>");
				certificateThumbprint = observerCertificate.Thumbprint;

				String certName = observerCertificate.SubjectName.Name;

				// Takes the first CN value: for a subject such as "CN=Name INS:12, O=X" the text
				// after "CN=" is cut at the first comma, giving "Name INS:12".
				Int32 indexCN = certName.IndexOf("CN=");
				if (indexCN < 0)
				{
					errorMessage = Resources.ErrorExtractingCerInfo;
					return false;
				}

				certName = certName.Substring(indexCN + 3);
				certName = certName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
				inspectorNameAndNumber = certName;

				// The CN must contain the role marker, "INS:" for inspectors or "OBS:" for
				// observers; any other user type is rejected.
				switch (userType)
				{
					case UserType.Inspector:
						if (certName.IndexOf("INS:") < 0)
						{
							errorMessage = Resources.CertWithoutValidInspectorID;
							return false;
						}
						break;
					case UserType.Observer:
						if (certName.IndexOf("OBS:") < 0)
						{
							errorMessage = Resources.CertWithoutValidObserverID;
							return false;
						}
						break;
					default:
						errorMessage = Resources.ErrorValidatingCert;
						return false;
				}


				Byte[] bytes = null;
				X509Chain chain = new X509Chain();
				// Revocation is not checked, so the chain is built only from certificates
				// available locally.
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				chain.Build(observerCertificate);

				// A chain of one element means no issuer was found; the CA certificate embedded in
				// the entry assembly is then added to the current user's personal store and the
				// chain is built again.
				if (chain.ChainElements.Count <= 1)
				{
					using (System.IO.Stream stream = Assembly.GetEntryAssembly().GetManifestResourceStream("BELNETEC.LORVORIX.Certificates.CALLATOR_CA_cert.cer"))
					{
						if (stream == null)
						{
							throw new Exception("Error loading certificate from embedded resources");
						}

						Int32 length = Convert.ToInt32(stream.Length);
						bytes = new Byte[length];

						stream.Read(bytes, 0, length);
					}

					X509Certificate2 cerPessoal = new X509Certificate2(bytes, "<CERTIFICATE_PASSWORD>");
					X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
					store.Open(OpenFlags.ReadWrite);
					store.Add(cerPessoal);
					store.Close();
					chain.Build(observerCertificate);
				}

				Boolean chainIsValid = false;

				// The chain is accepted when any element's thumbprint equals the fixed value
				// below, compared upper-case with spaces removed.
				foreach (X509ChainElement element in chain.ChainElements)
				{
					if (element.Certificate.Thumbprint.ToUpper() == "c7 05 18 2d 9e 57 be ab 4f c3 2a 18 af b7 03 5d 19 6e 81 5f".Replace(" ", "").ToUpper())
					{
						chainIsValid = true;
					}
				}

				if (!chainIsValid)
				{
					errorMessage = Resources.CertNotValid;
					return false;
				}

				// Expiry is checked against local time after the chain check, and the error
				// message includes the NotAfter date.
				if (DateTime.Now > observerCertificate.NotAfter)
				{
					errorMessage = String.Format(Resources.CertExpiredIn, observerCertificate.NotAfter.ToShortDateString());
					return false;
				}
			}
			catch (Exception o_Excepcao)
			{
				// Errors, including a missing embedded resource or an unreadable file, are logged
				// and rethrown rather than turned into false.
				Logger.WriteError(o_Excepcao);
				throw;
			}

			return true;
		}
		#endregion

		#region LoadOrCreateCertifiedUser
		public static void LoadOrCreateCertifiedUser(UserType userType, String userNameAndNumber, out User certifiedUser)
		{
			// Users are matched by login name, which for certified users is the CN text from
			// ValidateCertificate.
			if ((certifiedUser = GetUser(userNameAndNumber)) != null)
			{
				// A deleted user, or one recorded under another role, is restored and retyped in
				// place without an audit entry.
				if (certifiedUser.Deleted || certifiedUser.Type != userType)
				{
					certifiedUser.Deleted = false;
					certifiedUser.Type = userType;

					if (!UpdateUser(certifiedUser, AuditOperationCode.None))
					{
						throw new Exception("Error updating certified user");
					}
				}

				return;
			}
			else
			{
				// A new certified user gets the CN text as both login and display name, and a
				// single space as password and address.
				certifiedUser = new User();
				certifiedUser.LoginName = userNameAndNumber;
				certifiedUser.Type = userType;
				certifiedUser.UserName = userNameAndNumber;
				certifiedUser.PasswordEncrypted = " ";
				certifiedUser.Address = " ";

				// CreateUser writes its audit only when someone is logged in, and it reloads the
				// cache.
				if (!CreateUser(certifiedUser))
				{
					throw new Exception("Error creating certified user");
				}
			}
		}
		#endregion
	}
}
