/*
 * Builds the Parata request that asks for the status of all NDCs. The message has only a header,
 * with RequestType GetAllNdcStatus and no body. It uses the same Version and hex message id format
 * as the fill request.
 */
using System;
using System.Xml;

namespace Pharmacy.Dispensing.Parata.Builders
{
    public class NdcListRequestBuilder : ParataBuilderBase
    {
        /// <summary>
        /// Builds the specified NDC list request.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <returns></returns>
        public override string Build(Guid messageId)
        {
            var xmlDoc = new XmlDocument();
            var msg = CreateNode(xmlDoc, "ParataRds_Msg");

            var msgHeader = CreateNode(xmlDoc, "Msg_Header", msg);
            CreateNode(xmlDoc, "Version", msgHeader, Version);
            CreateNode(xmlDoc, "Msg_ID", msgHeader, messageId.ToString("N"));
            CreateNode(xmlDoc, "MsgType", msgHeader, "REQUEST");
            CreateNode(xmlDoc, "RequestType", msgHeader, "GetAllNdcStatus");

            return msg.OuterXml;
        }
    }
}
