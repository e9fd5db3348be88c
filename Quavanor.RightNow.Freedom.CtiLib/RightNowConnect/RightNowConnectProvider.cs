/*
 * Talks to the RightNow Connect SOAP service by building a channel, sending CSV queries and
 * single-object fetches through it, and turning the replies into ids, counts or objects. Every
 * public method opens its own channel through GetChannel and closes it after one request, so no
 * connection is shared between calls. The only shared state is the logger and the global context,
 * which supplies the service URL, the session setup and the current account id.
 * GetIncidentStatuses builds on the object fetches to sort a batch of interactions by the state of
 * their incidents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using log4net;
using RightNow.AddIns.AddInViews;
using System.ServiceModel.Channels;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
	internal class RightNowConnectProvider
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(RightNowConnectProvider));

	    private RightNowConnectProvider()
		{
		}

		/// <summary>
		/// Each call builds a new factory and returns a new channel, which the caller must close
		/// after its request, as every method here does.
		/// </summary>
		public static RightNowSyncPortChannel GetChannel()
		{
            // Username credentials travel inside the SOAP message while HTTPS protects the
            // transport.
            Binding connectBinding = new BasicHttpBinding(BasicHttpSecurityMode.TransportWithMessageCredential);
            ((BasicHttpBinding)connectBinding).Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            // The binding is rebuilt as a CustomBinding because the timestamp flag lives on the
            // security element, which BasicHttpBinding does not expose; with it off, no timestamp
            // is written into the security header.
            var bec = connectBinding.CreateBindingElements();
            bec.Find<SecurityBindingElement>().IncludeTimestamp = false;
            connectBinding = new CustomBinding(bec);

		    var cf = new ChannelFactory<RightNowSyncPortChannel>(
		        connectBinding, // Wsdl defines: basicHttpsBinding
		        new EndpointAddress(Five9CtiLibContext.Instance.RightNowGlobalContext.GetInterfaceServiceUrl(ConnectServiceType.Soap)));

            // The context prepares the factory for the Connect session here, before CreateChannel,
            // so the channel is made from the prepared factory.
            Five9CtiLibContext.Instance.RightNowGlobalContext.PrepareConnectSession(cf);

            return cf.CreateChannel();
		}

		private static ClientInfoHeader GetClientInfoHeader()
		{
			return new ClientInfoHeader { AppID = "Quavanor RightNow CTI" };
		}

        /// <summary>
        /// Formats query with entityName as {0} and predicate as {1}, asks for up to 1000 rows
        /// without headers or row count, and reads the first comma-separated column of each row as
        /// a long. Duplicates are removed in first-seen order, so rows 12, 12, 7 give [12, 7], and
        /// no table gives an empty list. Any failure, including a non-numeric first column, is
        /// logged and rethrown.
        /// </summary>
        private static IList<long> GetObjectIdsFromQuery(string query, string entityName, string predicate)
        {
            var objectIds = new List<long>();
            try
            {
                //prepare request for count 
                var request = new QueryCSVRequest(
                    GetClientInfoHeader(),
                    String.Format(query,
                    entityName,
                    predicate),
                    1000,
                    ",", // CSV column delimeter
                    false, // Hide column headers
                    true  // Hide row count
                );

                log.Info("Request: " + request.Query);

                //create connection to Connect API
                var client = GetChannel();

                //make request
                var response = client.QueryCSV(request);
                client.Close();

                //if result is not empty
                if (response.CSVTableSet != null && response.CSVTableSet.CSVTables.Length > 0)
                    //analyze results
                    foreach (var row in response.CSVTableSet.CSVTables[0].Rows)
                    {
                        var array = row.Split(',');
                        objectIds.Add(long.Parse(array[0]));
                    }
            }
            catch (Exception ex)
            {
                log.Error("Exception: " + ex.ToString());
                throw;
            }

            objectIds = objectIds.Distinct().ToList();
            log.Info("Object ids count: " + objectIds.Count);

            return objectIds;
        }

        /// <summary>
        /// The predicate is inserted verbatim: entity Incident with predicate "id &gt; 5" sends USE
        /// REPORT; SELECT id FROM Incident WHERE id &gt; 5.
        /// </summary>
        public static IList<long> GetObjectIdsUsingReport(string entityName, string predicate)
        {
            return GetObjectIdsFromQuery("USE REPORT; SELECT id FROM {0} WHERE {1}", entityName, predicate);
        }

		/// <summary>
		/// Runs a count() query and parses the first row of the first table as an int. Unlike the
		/// id lookup it swallows every exception, so 0 means either no matching rows or a failed
		/// request.
		/// </summary>
		public static int GetObjectsNumber(string entityName, string predicate)
		{
			var result = 0;
			try
			{
				//prepare request for count 
				var request = new QueryCSVRequest(
					GetClientInfoHeader(),
					String.Format("USE REPORT; SELECT count() FROM {0} WHERE {1}",
					entityName,
					predicate),
					1000,
					",", // CSV column delimeter
					false, // Hide column headers
					true  // Hide row count
				);

				log.Info("Request: " + request.Query);

				//create connection to Connect API
				var client = GetChannel();

				//make request
				var response = client.QueryCSV(request);
				client.Close();

				//if result is not empty
				if (response.CSVTableSet != null && response.CSVTableSet.CSVTables.Length > 0 && response.CSVTableSet.CSVTables[0].Rows.Length > 0)
				{
					//analyze results
					result = int.Parse(response.CSVTableSet.CSVTables[0].Rows[0]);
				}
			}
			catch (Exception ex)
			{
				log.Error("Exception: " + ex.ToString());
			}

			log.Info("Objects count: " + result);
			return result;
		}

        /// <summary>
        /// Sends an incident carrying only its id and gets the full record back;
        /// RnObjectAccessor.Get returns null on failure, so the caller receives null then.
        /// </summary>
        public static Incident GetIncidentInformation(long id)
        {
            var returnIncident = new Incident { ID = new ID{ id = id, idSpecified = true } };
            returnIncident = (Incident)RnObject.RnObjectAccessor.Get(returnIncident);
            return returnIncident;
        }

        public static Account GetAccountInformation(long id)
        {
            var account = new Account {ID = new ID {id = id, idSpecified = true}};
            var emails = new Email[1];
            account.Emails = emails;
            account = (Account)RnObject.RnObjectAccessor.Get(account);
            return account;
        }

        /// <summary>
        /// Each interaction must carry the incident id under socialItemId. Its incident is fetched
        /// and a copy goes to one list: closed when the status type id equals the cached solved id,
        /// not opened with a groupName from its queue when nobody is assigned, or other opened with
        /// the assignee's agentName login when another account holds it. Interactions assigned to
        /// the current account land in no list. The result always holds all three keys, with empty
        /// arrays when nothing matched or the outer block failed.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>[]> GetIncidentStatuses(Dictionary<string, string>[] interactions)
        {
            var retVal = new Dictionary<string, Dictionary<string, string>[]>();
            var closedList = new List<Dictionary<string, string>>();
            var otherOpenedList = new List<Dictionary<string, string>>();
            var notOpenedList = new List<Dictionary<string, string>>(); 
            try
            {
                var closedStatusId = RightNowCachedResources.GetIncidentSolvedId();
                foreach (var inter in interactions)
                {
                    try
                    {
                        var inc = GetIncidentInformation(long.Parse(inter["socialItemId"]));
                        if (inc.StatusWithType.StatusType.ID.id == closedStatusId)
                        {
                            log.InfoFormat("GetIncidentStatuses. Interaction: {0}", inter);
                            // A copy is stored so the caller's dictionaries are never modified.
                            closedList.Add(new Dictionary<string, string>(inter));
                        }
                        else
                        {
                            if (inc.AssignedTo == null)
                            {
                                var notOpenedInteraction = new Dictionary<string, string>(inter);
                                // Dictionary.Add throws if the interaction already has a groupName
                                // key, and the inner catch then drops that interaction.
                                notOpenedInteraction.Add("groupName", RightNowCachedResources.GetIncidentQueueName(inc.Queue.ID.id));
                                notOpenedList.Add(notOpenedInteraction);
                                log.InfoFormat("GetIncidentStatuses. noOneOpenedInc: {0}", notOpenedInteraction);
                            }
                            else
                            {
                                log.InfoFormat("GetIncidentStatuses. my Id: {0}, assignet to: {1}", 
                                    Five9CtiLibContext.Instance.RightNowGlobalContext.AccountId, inc.AssignedTo.Account.ID.id);
                                if (inc.AssignedTo.Account.ID.id != Five9CtiLibContext.Instance.RightNowGlobalContext.AccountId)
                                {
                                    var agentAccount = GetAccountInformation(inc.AssignedTo.Account.ID.id);
                                    var otherInteraction = new Dictionary<string, string>(inter);
                                    otherInteraction.Add("agentName", agentAccount.Login);
                                    otherOpenedList.Add(new Dictionary<string, string>(otherInteraction));
                                    log.InfoFormat("GetIncidentStatuses. otherOpenedInc: {0}", otherInteraction);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing interaction is logged and left out, and the rest are still sorted.
                        log.Error("Exception: " + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception: " + ex.ToString());
            }
            
            log.InfoFormat("closedIncidents count: {0}", closedList.Count);
            log.InfoFormat("otherOpenedIncidents count: {0}", otherOpenedList.Count);
            log.InfoFormat("noOneOpenedIncidents count: {0}", notOpenedList.Count);
            retVal.Add("closedInteractions", closedList.ToArray());
            retVal.Add("otherOpenedInteractions", otherOpenedList.ToArray());
            retVal.Add("noOneOpenedInteractions", notOpenedList.ToArray());

            return retVal;
        }
	}
}
