/*
 * Tests for the CTI library. They cover decoding object-type ids, sending visited incidents back
 * to their queue, setting the browser emulation registry value, and formatting Unix times. They
 * also check the shapes of the SOAP messages exchanged with the Connect web service. The message
 * tests go through WCF's TypedMessageConverter with XmlSerializer formatting. A reply envelope
 * written by hand is read into the generated types, and a create request is written out and
 * inspected as XML through the namespaces declared below.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml.Linq;
using ConsoleHost;
using Microsoft.Win32;
using Quavanor.RightNow.Freedom.CtiLib;
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect;
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.CustomFields;
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using Xunit;

namespace Quavanor.Tests
{
    public class CtiLibTests
    {
        /// <summary>
        /// These namespaces are used to find elements in the serialized envelope. Each field is
        /// compared by namespace plus local name, so the check does not depend on which prefixes
        /// the serializer picks.
        /// </summary>
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Messages = "urn:messages.ws.rightnow.com/v1_2";
        private static readonly XNamespace Objects = "urn:objects.ws.rightnow.com/v1_2";
        private static readonly XNamespace Generic = "urn:generic.ws.rightnow.com/v1_2";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        [Fact]
        public void GetObjectTypeDecodesEditorAndWorkspaceIds()
        {
            // The test expects a plain 42 to map to no type at all, while 42 placed above twice
            // WORKSPACE_BASE_ID maps to Incident.
            Assert.Equal(RnTypes.EditorTypes.CampaignFlowEditor, RnTypes.GetObjectType(3000000000005L));
            Assert.Equal(WorkspaceRecordType.Incident, RnTypes.GetObjectType(2 * RnTypes.WORKSPACE_BASE_ID + 42));
            Assert.Null(RnTypes.GetObjectType(42));
        }

        [Fact]
        public void VisitedIncidentsGoBackToTheirQueueUntilClosed()
        {
            var incident = new StandInIncident { ID = 7001, RefNo = "200101-000001", AssignedAccountID = 5 };
            var workspace = new StandInRecordContext(WorkspaceRecordType.Incident, incident);

            // Selecting the workspace records the incident as visited. EnqueueAll then clears its
            // owner and issues exactly one Save.
            TabChangeEventHandler.WorkspaceSelected(workspace);
            TabChangeEventHandler.EnqueueAll();

            Assert.Null(incident.AssignedAccountID);
            Assert.Equal(EditorCommand.Save, Assert.Single(workspace.Commands));

            // Once the workspace is closed, a second EnqueueAll issues no command, so the list
            // still holds only the first Save.
            Assert.True(workspace.Close());
            TabChangeEventHandler.EnqueueAll();
            Assert.Single(workspace.Commands);
        }

        [Fact]
        public void IeEmulationIsRaisedToEdgeModeButNeverLowered()
        {
            const string key = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
            var scripting = new Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction.ScriptingObject();

            // 7000 is below 0x2AF9, so SetUpIeEmulation raises the value. The value 12000 set
            // afterwards is above it and is left as it is.
            Registry.SetValue(key, "RightNow.CX.exe", 7000, RegistryValueKind.DWord);
            scripting.SetUpIeEmulation(null);
            Assert.Equal(0x2AF9, Registry.GetValue(key, "RightNow.CX.exe", null));

            Registry.SetValue(key, "RightNow.CX.exe", 12000, RegistryValueKind.DWord);
            scripting.SetUpIeEmulation(null);
            Assert.Equal(12000, Registry.GetValue(key, "RightNow.CX.exe", null));
        }

        [Fact]
        public void MyCallsTodayTimesAreUnixSecondsWithADotInEveryCulture()
        {
            var saved = CultureInfo.CurrentCulture;
            // fr-FR uses a comma as its decimal separator, so getting "1.5" shows the conversion
            // does not use the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                // Worked example: 00:00:01.500 on 1970-01-01 is 1.5 seconds after the Unix epoch.
                Assert.Equal("1.5", Five9CtiUtilities.DateTimeToUnix(new DateTime(1970, 1, 1, 0, 0, 1, 500)));
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void GetReplyWithFieldsTheTypesLeaveOutStillGivesIncidentStatusQueueAndOwner()
        {
            // The reply carries elements besides the asserted ones. The asserts show that reading
            // still fills ID, owner account, queue and status type.
            const string reply = @"<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/' xmlns:i='http://www.w3.org/2001/XMLSchema-instance'
                xmlns:m='urn:messages.ws.rightnow.com/v1_2' xmlns:o='urn:objects.ws.rightnow.com/v1_2' xmlns:b='urn:base.ws.rightnow.com/v1_2'>
              <s:Body><m:GetResponse><m:RNObjectsResult><m:RNObjects i:type='o:Incident'>
                <b:ID id='42'/>
                <o:AssignedTo><o:Account><b:ID id='5'/><b:Name>jdoe</b:Name></o:Account><o:StaffGroup><b:ID id='9'/></o:StaffGroup></o:AssignedTo>
                <o:CreatedTime>2026-01-01T00:00:00Z</o:CreatedTime>
                <o:Queue><b:ID id='3'/></o:Queue>
                <o:ReferenceNumber>260101-000001</o:ReferenceNumber>
                <o:StatusWithType><o:Status><b:ID id='1'/></o:Status><o:StatusType><b:ID id='2'/></o:StatusType></o:StatusWithType>
              </m:RNObjects></m:RNObjectsResult></m:GetResponse></s:Body></s:Envelope>";
            // An int.MaxValue header limit removes size limits while parsing. Soap11 matches the
            // 1.1 envelope namespace the reply uses.
            var message = Message.CreateMessage(System.Xml.XmlReader.Create(new System.IO.StringReader(reply)), int.MaxValue, MessageVersion.Soap11);
            // The converter is built for the Get action with XmlSerializer formatting, the same
            // way the request test below builds its converter.
            var converter = TypedMessageConverter.Create(typeof(GetResponse), "Get", new XmlSerializerFormatAttribute());

            var incident = (Incident)((GetResponse)converter.FromMessage(message)).RNObjectsResult.Single();

            Assert.Equal(42, incident.ID.id);
            Assert.Equal(5, incident.AssignedTo.Account.ID.id);
            Assert.Equal(3, incident.Queue.ID.id);
            Assert.Equal(2, incident.StatusWithType.StatusType.ID.id);
        }

        [Fact]
        public void SetCustomFieldValuesLeavesTaskWithoutValuesUnchanged()
        {
            var task = new Task();
            // Both a null dictionary and an empty dictionary are expected to leave CustomFields
            // unset, instead of creating an empty package.
            SetCustomField.SetCustomFieldValues(task, null);
            SetCustomField.SetCustomFieldValues(task, new Dictionary<string, string>());
            Assert.Null(task.CustomFields);
        }

        [Fact]
        public void CreateRequestPutsTaskWithCustomFieldsOnTheWire()
        {
            var task = new Task { Name = "Call", Comment = "Customer called", ServiceSettings = new TaskServiceSettings { Incident = RnTypes.CreateNamedID(42) } };
            SetCustomField.SetCustomFieldValues(task, new Dictionary<string, string> { { "quavanor_agent", "jdoe" }, { "quavanor_sessionid", "S1" } });
            // The request is only serialized for inspection, never sent, so the header's AppID
            // only fills the field.
            var request = new CreateRequest(new ClientInfoHeader { AppID = "Create object" }, new RNObject[] { task }, new CreateProcessingOptions());

            var converter = TypedMessageConverter.Create(typeof(CreateRequest), "Create", new XmlSerializerFormatAttribute());
            var envelope = XDocument.Parse(converter.ToMessage(request, MessageVersion.Soap11).ToString());

            var rnObject = envelope.Element(Soap + "Envelope").Element(Soap + "Body").Element(Messages + "Create").Element(Messages + "RNObjects");
            var type = (string)rnObject.Attribute(Xsi + "type");
            // The xsi:type prefix is resolved through the element's own namespace declarations, so
            // the check holds whatever prefix was chosen.
            Assert.Equal(Objects + "Task", rnObject.GetNamespaceOfPrefix(type.Split(':')[0]) + type.Split(':')[1]);
            Assert.Equal("Call", rnObject.Element(Objects + "Name").Value);
            // Contact is never set on the task, and the test expects no Contact element to be
            // written for it.
            Assert.Null(rnObject.Element(Objects + "Contact"));
            Assert.Equal("42", rnObject.Element(Objects + "ServiceSettings").Element(Objects + "Incident").Element(XNamespace.Get("urn:base.ws.rightnow.com/v1_2") + "ID").Attribute("id").Value);

            var customFields = rnObject.Element(Objects + "CustomFields");
            Assert.Equal("TaskCustomFields", customFields.Element(Generic + "ObjectType").Element(Generic + "TypeName").Value);
            var package = customFields.Element(Generic + "GenericFields");
            // The custom values travel inside one OBJECT-typed generic field named c. Its object
            // value is typed TaskCustomFieldsc.
            Assert.Equal("c", (string)package.Attribute("name"));
            Assert.Equal("OBJECT", (string)package.Attribute("dataType"));
            var packageObject = package.Element(Generic + "DataValue").Element(Generic + "ObjectValue");
            Assert.Equal("TaskCustomFieldsc", packageObject.Element(Generic + "ObjectType").Element(Generic + "TypeName").Value);
            // Each key becomes a generic field whose name is the key and whose StringValue is the
            // value. The dictionary rebuilt here must equal the input.
            var values = packageObject.Elements(Generic + "GenericFields").ToDictionary(
                field => (string)field.Attribute("name"),
                field => field.Element(Generic + "DataValue").Element(Generic + "StringValue").Value);
            Assert.Equal(new Dictionary<string, string> { { "quavanor_agent", "jdoe" }, { "quavanor_sessionid", "S1" } }, values);
        }
    }
}
