using System;
using log4net;
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.RnObject
{
	/// <summary>
	/// Static helpers that wrap single-object Create, Update and Get calls to the Connect SOAP API,
	/// each opening a fresh channel per call.
	/// </summary>
	class RnObjectAccessor
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(RnObjectAccessor));

		public static bool Create(RNObject obj)
		{
			var inserted = false;

			//prepare to save
			var objs = new RNObject[] {obj};
			var co = new CreateProcessingOptions
				{
					//Allow custom logic to process this event: default behaviour
					SuppressExternalEvents = false,

					//Apply RightNow business rules: default behaviour
					SuppressRules = false,
				};
			try
			{
				//RightNow specific header
				var clientInfoHeader = new ClientInfoHeader {AppID = "Create object"};

				//create connection to Connect API 
				var client = RightNowConnectProvider.GetChannel();

				//Create request
				var createRequest = new CreateRequest(clientInfoHeader, objs, co);

				//make request
				var response = client.Create(createRequest);
				// The channel is closed before the result is read, so a failure in the call skips
				// the close and leaves the channel open.
				client.Close();

				//analyze result
				var newRnObject = response.RNObjectsResult[0];
				log.Info("New object with ID: " + newRnObject.ID.id + " created");
				// Success is judged only by a positive ID on the first returned object; any
				// exception is logged and reported as false.
				inserted = (newRnObject.ID.id > 0); //created if id is greater than zero
			}
			catch (Exception e)
			{
				log.Error("Exception:" + e);   
			}
			return inserted;
		}

		public static void Update(RNObject obj)
		{
			//prepare to save
			var objs = new RNObject[] { obj };
			var uo = new UpdateProcessingOptions
			{
				//Allow custom logic to process this event: default behaviour
				SuppressExternalEvents = false,

				//Apply RightNow business rules: default behaviour
				SuppressRules = false,
			};
			try
			{
				//RightNow specific header
				var clientInfoHeader = new ClientInfoHeader { AppID = "Update object" };

				//create connection to Connect API 
				var client = RightNowConnectProvider.GetChannel();

				//Create request
				var updateRequest = new UpdateRequest(clientInfoHeader, objs, uo);

				//make request
				client.Update(updateRequest);
				client.Close();

				//analyze result
				log.Info("Object with ID: " + obj.ID.id + " updated");
			}
			catch (Exception e)
			{
				// Failures are only logged, so callers cannot tell whether the update took effect.
				log.Error("Exception:" + e);
			}
		}

		public static RNObject Get(RNObject obj)
		{
			//prepare to get
			var objs = new RNObject[] {obj};
			var go = new GetProcessingOptions
				{
					//Do not fetch NamedID names
					FetchAllNames = false,
				};
			try
			{
				//RightNow specific header
				var clientInfoHeader = new ClientInfoHeader {AppID = "Get object"};

				//create connection to Connect API 
				var client = RightNowConnectProvider.GetChannel();

				//Create request
				var getRequest = new GetRequest(clientInfoHeader, objs, go);

				//make request
				var response = client.Get(getRequest);
				client.Close();

				//analyze result
				var newRnObject = response.RNObjectsResult[0];
				log.Info("New object with ID: " + newRnObject.ID.id + " is got");
				return newRnObject;
			}
			catch (Exception e)
			{
				log.Error("Exception:" + e);
			}
			// Null means the get failed or threw; callers that cast and dereference the result
			// must expect it.
			return null;
		}

		/// <summary>
		/// Reads the record key through the private "_observer" field of the workspace object, so a
		/// change in that internal layout throws here.
		/// </summary>
		public static long GetObjectDatabaseId(object rnObject)
		{
			dynamic dynamicObject = rnObject;
			var observer = rnObject.GetType().GetField("_observer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dynamicObject);
			var objectID = observer.Source.PrimaryDataModelKey.Key.Value;

			return objectID;
		}

		/// <summary>
		/// Uses the same private "_observer" field as GetObjectDatabaseId and fails the same way if
		/// it is absent.
		/// </summary>
		public static bool IsObjectInSecondaryEditor(object rnObject)
		{
			dynamic dynamicObject = rnObject;
			var observer = rnObject.GetType()
				.GetField("_observer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.GetValue(dynamicObject);
			var isSecondaryEditor = observer.Source.LayoutObjectEditorHostViewModel.IsSecondaryEditor;

			return isSecondaryEditor;
		}
	}
}
