/*
 * Wraps a remote storage service: listing folders, creating folders, uploading, renaming,
 * deleting, reading file info, downloading bytes and creating or resolving share links. Each
 * public method builds a parameter set, either "&"-joined form fields via
 * ApiHelper.AddBaseParameters or a multipart dictionary carrying ApiKey and Token, and posts it
 * with TalkerAsync. A response counts as success only when its status is HttpStatusCode.Accepted,
 * and its Message is then unpacked into a Table of records. Failures are reported through the
 * shared static LastErrorMessage or MessageException, depending on the method; most methods clear
 * LastErrorMessage when they start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using NorreRia.Conversion;
using NorreRia.Transport;
using NorreRia.HTTP;
using Rennobex.Core.BusinessLayer.Models.Storage;
using Rennobex.Core.DataAccessLayer;
using System.Net;


namespace Rennobex.Core.BusinessLayer.Managers.Storage
{
	/// <summary>
	/// Holds no instance state; every member is static, so the two error properties are shared by
	/// all callers and a later call overwrites what an earlier one left.
	/// </summary>
	public class ManagerStorage
	{
		public ManagerStorage()
		{
		}

		/// <summary>
		/// Set only by UnPackMessageException on a failed response and never cleared at the start
		/// of a call, so it can still hold the exception from an earlier failure.
		/// </summary>
		public static ModelMessageExceptionObj MessageException { get; private set; }

		/// <summary>
		/// Cleared at the start of most public calls and set to the response Message when a request
		/// helper or Add sees a non-Accepted status.
		/// </summary>
		public static string LastErrorMessage { get; private set; }


		/// <summary>
		/// Sends no request and does not touch LastErrorMessage; it only returns a query-string
		/// address for the ShareGet endpoint.
		/// </summary>
		public static string ShareGetUrl( string shareGuid )
		{
			string url = ApiHelper.StorageUrl + "ShareGet.jaxis";
			Parameters par = new Parameters( "&" );


			ApiHelper.AddBaseParameters( par );
			par.Add( "ShareGuid", shareGuid );

			// The result is the storage URL plus "ShareGet.jaxis?" plus the base parameters and
			// ShareGuid=value, joined by "&".
			return url + "?" + par.GetParameters();
		}


		/// <summary>
		/// Sends the same fields as ShareGetUrl, but as a form POST; returns the raw response
		/// bytes, or null when the status is not Accepted.
		/// </summary>
		public static async Task<byte[]> ShareGet( string shareGuid )
		{
			LastErrorMessage = string.Empty;
			string url = ApiHelper.StorageUrl + "ShareGet.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "ShareGuid", shareGuid );

			byte[] ret = await RequestBytes( url, par );

			return ret;
		}


		/// <summary>
		/// Shared by Rename and Del; the fields are URL-form-encoded and posted, and the result
		/// reduces to whether the status was Accepted.
		/// </summary>
		private static async Task<bool> RequestBool( string url, Parameters papams )
		{
			string postData = papams.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			// Only 202 Accepted counts as success, so any other status, including 200 OK, takes
			// the failure branch.
			if ( result.Status == HttpStatusCode.Accepted )
			{
				return true;
			}
			else
			{
				LastErrorMessage = result.Message;
				return false;
			}
		}


		/// <summary>
		/// Used by ShareGet and Get; on Accepted it returns ResponseBytes as they came back,
		/// otherwise it records the message and returns null.
		/// </summary>
		private static async Task<byte[]> RequestBytes( string url, Parameters papams )
		{
			string postData = papams.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			if ( result.Status == HttpStatusCode.Accepted )
			{
				return result.ResponseBytes;
			}
			else
			{
				LastErrorMessage = result.Message;
				return null;
			}
		}

		/// <summary>
		/// Unpacks the response Message into a Table of T and returns only its first record. It
		/// returns null both on a failed status and on an empty table, so callers cannot tell those
		/// two cases apart from the return value alone.
		/// </summary>
		private static async Task<T> RequestDataSet<T>( string url, Parameters papams ) where T : Record
		{
			string postData = papams.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			if ( result.Status == HttpStatusCode.Accepted )
			{
				Table<T> table = new Table<T>();
				table.UnPackData( result.Message );

				// With no records, control falls through to the final return null, and
				// LastErrorMessage stays as the caller left it.
				if ( table.Records != null && table.Records.Any() )
				{
					T record = table.Records[0] as T;
					return record;
				}
			}
			else
			{
				LastErrorMessage = result.Message;
			}

			return null;
		}

		/// <summary>
		/// Same flow as RequestDataSet, but returns every record as an array; an empty result gives
		/// null rather than an empty array.
		/// </summary>
		private static async Task<T[]> RequestDataSetArray<T>( string url, Parameters papams ) where T : Record
		{
			string postData = papams.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			if ( result.Status == HttpStatusCode.Accepted )
			{
				Table<T> table = new Table<T>();
				table.UnPackData( result.Message );

				if ( table.Records != null && table.Records.Any() )
				{
					// Each Record is cast directly to T, so a record of another type would throw
					// here instead of being skipped.
					T[] record = table.Records.Select( x => ( T ) x ).ToArray();
					return record;
				}
			}
			else
			{
				LastErrorMessage = result.Message;
			}

			return null;
		}


		/// <summary>
		/// Reads the failure body as a table of ModelMessageExceptionObj and publishes the first
		/// record through MessageException.
		/// </summary>
		private static void UnPackMessageException( TalkerAsyncResult transport )
		{
			Table<ModelMessageExceptionObj> messageTable = new Table<ModelMessageExceptionObj>();
			messageTable.UnPackData( transport.Message );

			// Stores null when the table unpacks with no records.
			MessageException = messageTable.Records.FirstOrDefault() as ModelMessageExceptionObj;
		}


		/// <summary>
		/// Posts a multipart upload to the general ApiHelper.Url, not to StorageUrl, and sends the
		/// name as FileName. Sharing is off by default, and failures go to MessageException rather
		/// than LastErrorMessage.
		/// </summary>
		public static async Task<ModelStorageAddRennobex> AddFile( byte[] fileData, string fileName, bool isNeedShare = false )
		{
			LastErrorMessage = string.Empty;
			Dictionary<string, object> parms = new Dictionary<string, object>();

			parms.Add( "Version", "11.16" );
			parms.Add( "ApiKey", ApiHelper.ApiKey );
			parms.Add( "Token", ApiHelper.Token );

			// The byte array is wrapped as a file part so PostMultipart sends it as an upload
			// rather than as a plain field.
			TalkerAsync.FileParameter filep = new TalkerAsync.FileParameter( fileData );
			parms.Add( "File", filep );

			if (!String.IsNullOrEmpty(fileName))
				parms.Add( "FileName", fileName );


			if ( isNeedShare )
			{
				parms.Add( "ShareByLink", 1 );
			}

			TalkerAsync talker = new TalkerAsync();
			// The empty second argument sits in the same position that takes an empty string in
			// every other Post and PostMultipart call in this class.
			TalkerAsyncResult result = await talker.PostMultipart( ApiHelper.Url + "AddFile.jaxis", string.Empty, parms );


			// On Accepted with an empty table, the method returns null without setting either
			// error property.
			if ( result.Status == HttpStatusCode.Accepted )
			{
				Table<ModelStorageAddRennobex> table = new Table<ModelStorageAddRennobex>();
				table.UnPackData( result.Message );

				if ( table.Records != null && table.Records.Any() )
				{
					return table.Records[0] as ModelStorageAddRennobex;
				}
			}
			else
			{
				UnPackMessageException( result );
			}

			return null;
		}



		/// <summary>
		/// Lists the children of a folder, or sends no Parent at all when parent is empty. It
		/// returns a List, or null on failure or an empty listing; Ls does the same through
		/// RequestDataSetArray but reports errors through LastErrorMessage.
		/// </summary>
		public static async Task<List<ModelStorageFile>> LS( string parent = "" )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Ls.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );

			if ( !String.IsNullOrEmpty( parent ) )
			{
				par.Add( "Parent", parent );
			}

			string postData = par.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			if ( result.Status == HttpStatusCode.Accepted )
			{
				Table<ModelStorageFile> table = new Table<ModelStorageFile>();
				table.UnPackData( result.Message );

				// Each record is cast to ModelStorageFile, so the list keeps the order of the
				// table.
				if ( table.Records != null && table.Records.Any() )
				{
					return table.Records.Select( x => ( ModelStorageFile ) x ).ToList();
				}
			}
			else
			{
				UnPackMessageException( result );
			}

			return null;
		}



		/// <summary>
		/// Returns the raw status code instead of a model, so callers must compare it with Accepted
		/// themselves; MkDir is the variant that returns the created entry.
		/// </summary>
		public static async Task<HttpStatusCode> MKDir( string nameWithExtension, string parent = "" )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "MkDir.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Name", nameWithExtension );

			if ( !String.IsNullOrEmpty( parent ) )
			{
				par.Add( "Parent", parent );
			}

			string postData = par.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			// Success needs no extra work; only the failure branch unpacks the exception body.
			if ( result.Status == HttpStatusCode.Accepted )
			{
				
			}
			else
			{
				UnPackMessageException( result );
			}

			// The status is returned in both branches.
			return result.Status;
		}



		/// <summary>
		/// Renames the entry with the given Guid; unlike Rename, it returns the status and reports
		/// failure through MessageException.
		/// </summary>
		public static async Task<HttpStatusCode> RENAME( string guid, string nameWithExtension )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Rename.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );
			par.Add( "Name", nameWithExtension );

			string postData = par.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			if ( result.Status == HttpStatusCode.Accepted )
			{
			}
			else
			{
				UnPackMessageException( result );
			}

			return result.Status;
		}



		/// <summary>
		/// Deletes by Guid and returns the status code; Del sends the same fields but returns a
		/// bool and reports failure through LastErrorMessage.
		/// </summary>
		public static async Task<HttpStatusCode> DEL( string guid )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Del.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );

			string postData = par.GetParameters();
			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.Post( url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded" );

			if ( result.Status == HttpStatusCode.Accepted )
			{
			}
			else
			{
				UnPackMessageException( result );
			}

			return result.Status;
		}



		/// <summary>
		/// Uploads to StorageUrl's Add.jaxis with the name sent as Name and sharing on by default,
		/// unlike AddFile; it returns only the status code.
		/// </summary>
		public static async Task<HttpStatusCode> ADD( byte[] fileData, string fileName, string parent, bool needShare = true )
		{
			LastErrorMessage = string.Empty;
			Dictionary<string, object> parms = new Dictionary<string, object>();

			parms.Add( "Version", "11.16" );
			parms.Add( "ApiKey", ApiHelper.ApiKey );
			parms.Add( "Token", ApiHelper.Token );

			TalkerAsync.FileParameter filep = new TalkerAsync.FileParameter( fileData );
			parms.Add( "File", filep );

			if ( !String.IsNullOrEmpty( fileName ) )
			{
				parms.Add( "Name", fileName );
			}

            // An empty parent omits the field, so the service decides where the file goes.
            if (!string.IsNullOrEmpty(parent))
            {
                parms.Add("Parent", parent);
            }

			// ShareByLink is sent as the integer 1 and is left out entirely when sharing is not
			// requested.
			if ( needShare )
			{
				parms.Add( "ShareByLink", 1 );
			}

			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.PostMultipart( ApiHelper.StorageUrl + "Add.jaxis", string.Empty, parms );

			if ( result.Status == HttpStatusCode.Accepted )
			{
			}
			else
			{
				UnPackMessageException( result );
			}

			return result.Status;
		}



		/// <summary>
		/// Sends the same fields as ShareAdd and returns the ShareGuid from the first response
		/// record, or an empty string on failure or an empty response.
		/// </summary>
		public static async Task<string> ShareADD( string guid, string usersToShareWith = "" )
		{
			LastErrorMessage = string.Empty;
			string url = ApiHelper.StorageUrl + "ShareAdd.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );

			if ( !string.IsNullOrEmpty( usersToShareWith ) )
			{
				par.Add( "Users", usersToShareWith );
			}

			ShareAddResponseHolder response = await RequestDataSet<ShareAddResponseHolder>( url, par );
			// A null from RequestDataSet becomes string.Empty, so callers test for an empty string
			// rather than null.
			if ( response != null )
				return response.ShareGuid;
			else
				return string.Empty;
		}



		/// <summary>
		/// Uploads without requesting a share link and returns the first ModelStorageAdd record.
		/// Failure sets LastErrorMessage directly instead of MessageException.
		/// </summary>
		public static async Task<ModelStorageAdd> Add( byte[] fileData, string parent = "", string nameWithExtension = "" )
		{
			LastErrorMessage = string.Empty;
			Dictionary<string, object> parms = new Dictionary<string, object>();

			parms.Add( "Version", "11.16" );
			parms.Add( "ApiKey", ApiHelper.ApiKey );
			parms.Add( "Token", ApiHelper.Token );

			if ( !string.IsNullOrEmpty( parent ) )
			{
				parms.Add( "Parent", parent );
			}

			if ( !String.IsNullOrEmpty( nameWithExtension ) )
			{
				parms.Add( "Name", nameWithExtension );
			}

			TalkerAsync.FileParameter filep = new TalkerAsync.FileParameter( fileData );
			parms.Add( "File", filep );

			TalkerAsync talker = new TalkerAsync();
			TalkerAsyncResult result = await talker.PostMultipart( ApiHelper.StorageUrl + "Add.jaxis", string.Empty, parms );

			// The same Accepted-then-first-record pattern as RequestDataSet, written inline
			// because this request is multipart.
			if ( result.Status == HttpStatusCode.Accepted )
			{
				Table<ModelStorageAdd> table = new Table<ModelStorageAdd>();
				table.UnPackData( result.Message );

				if ( table.Records != null && table.Records.Any() )
				{
					return table.Records[0] as ModelStorageAdd;
				}
			}
			else
			{
				LastErrorMessage = result.Message;
			}

			return null;
		}



		/// <summary>
		/// Same fields and result as ShareADD; Users is sent only when usersToShareWith is
		/// non-empty.
		/// </summary>
		public static async Task<string> ShareAdd( string guid, string usersToShareWith = "" )
		{
			LastErrorMessage = string.Empty;
			string url = ApiHelper.StorageUrl + "ShareAdd.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );

			if ( !string.IsNullOrEmpty( usersToShareWith ) )
			{
				par.Add( "Users", usersToShareWith );
			}

			ShareAddResponseHolder response = await RequestDataSet<ShareAddResponseHolder>( url, par );
			if (response != null)
				return response.ShareGuid;
			else
				return string.Empty;

		}

        /// <summary>
        /// Asks the service for a name for fileName under parent. It returns string.Empty on any
        /// failure and sets no error property, so an empty result is the only failure signal.
        /// </summary>
        public static async Task<string> SuggestName(string fileName, string parent )
        {
            LastErrorMessage = string.Empty;

            string url = ApiHelper.StorageUrl + "SuggestName.jaxis";
            Parameters par = new Parameters("&");

            ApiHelper.AddBaseParameters(par);
            if (!string.IsNullOrEmpty(fileName))
                par.Add("Name", fileName);
            if (!string.IsNullOrEmpty(parent))
                par.Add("Parent", parent);

            string postData = par.GetParameters();
            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult result = await talker.Post(url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            if (result.Status == HttpStatusCode.Accepted)
            {
                Table<ModelSuggestName> table = new Table<ModelSuggestName>();
                table.UnPackData(result.Message);
                // Reads records through GetRecordList; the first entry is used only if it really
                // is a ModelSuggestName.
                List<Record> list = table.GetRecordList();

                if (list.Count > 0)
                {
                    ModelSuggestName record = list[0] as ModelSuggestName;
                    if (record != null)
                        return record.Name;
                }

            }

            return string.Empty;
        }


		/// <summary>
		/// Array-returning listing; with an empty parent no Parent field is sent.
		/// </summary>
		public static async Task<ModelStorageFile[]> Ls( string parent = "" )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Ls.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );

			if ( !string.IsNullOrEmpty( parent ) )
			{
				par.Add( "Parent", parent );
			}

			return await RequestDataSetArray<ModelStorageFile>( url, par );
		}



		/// <summary>
		/// Returns true only on Accepted; the message of any other status is left in
		/// LastErrorMessage.
		/// </summary>
		public static async Task<bool> Rename( string guid, string nameWithExtension )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Rename.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );
			par.Add( "Name", nameWithExtension );

			return await RequestBool( url, par );
		}



		/// <summary>
		/// Deletes by Guid through RequestBool, so false means a non-Accepted status and
		/// LastErrorMessage holds its message.
		/// </summary>
		public static async Task<bool> Del( string guid )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Del.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );

			return await RequestBool( url, par );
		}



		/// <summary>
		/// Passes an empty path, so Info sends only the Guid field.
		/// </summary>
		public static async Task<ModelStorageFile> InfoByGuid( string guid )
		{
			return await Info( guid, string.Empty );
		}


		public static async Task<ModelStorageFile> InfoByPath( string path )
		{
			return await Info( string.Empty, path );
		}


		/// <summary>
		/// Each key is added only when non-empty; when both are empty, only the base parameters are
		/// posted.
		/// </summary>
		private static async Task<ModelStorageFile> Info( string guid, string path )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Info.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );

			if ( !string.IsNullOrEmpty( guid ) )
			{
				par.Add( "Guid", guid );
			}

			if ( !string.IsNullOrEmpty( path ) )
			{
				par.Add( "Path", path );
			}

			return await RequestDataSet<ModelStorageFile>( url, par );
		}


		/// <summary>
		/// Downloads content through RequestBytes; the shareGuid argument is sent under the Guid
		/// field name.
		/// </summary>
		public static async Task<byte[]> Get( string shareGuid )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "Get.jaxis";
			Parameters par = new Parameters( "&" );
			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", shareGuid );

			return await RequestBytes( url, par );
		}


		/// <summary>
		/// Returns the created entry as the first ModelStorageAdd record, or null on failure or
		/// when no record comes back.
		/// </summary>
		public static async Task<ModelStorageAdd> MkDir( string nameWithExtension, string parent = "" )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "MkDir.jaxis";
			Parameters par = new Parameters( "&" );

			ApiHelper.AddBaseParameters( par );
			par.Add( "Name", nameWithExtension );
			
			if ( !string.IsNullOrEmpty( parent ) )
			{
				par.Add( "Parent", parent );
			}

			return await RequestDataSet<ModelStorageAdd>( url, par );
		}


		/// <summary>
		/// Looks up the entry behind a share Guid and returns the first ModelStorageFile record, or
		/// null.
		/// </summary>
		public static async Task<ModelStorageFile> ShareInfo( string guid )
		{
			LastErrorMessage = string.Empty;

			string url = ApiHelper.StorageUrl + "ShareInfo.jaxis";
			Parameters par = new Parameters( "&" );
			ApiHelper.AddBaseParameters( par );
			par.Add( "Guid", guid );

			return await RequestDataSet<ModelStorageFile>( url, par );
		}

		/// <summary>
		/// Record type used only to read ShareGuid out of ShareAdd responses; both constructors
		/// pass its own type to the Record base.
		/// </summary>
		class ShareAddResponseHolder : Record
		{
			public ShareAddResponseHolder():base(typeof(ShareAddResponseHolder))
			{
			}

			public ShareAddResponseHolder( Record columns ): base(typeof(ShareAddResponseHolder), columns)
			{
			}

			/// <summary>
			/// The only field, at index 0, so the response's first column maps to ShareGuid.
			/// </summary>
			[Field(0, HumanFormatType.IGNORE)]
			public string ShareGuid { get; set; }
		}
	}
}
