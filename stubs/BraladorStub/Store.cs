// BraladorStub replaces the PAC (Bralador) and SAT web services for local runs.
// The in-memory store shared by all services: what was stamped, by UUID, by hash and by request id.
using System;
using System.Collections.Generic;

namespace BraladorStub
{
    internal enum DocumentKind
    {
        Cfdi,
        Retencion
    }

    internal sealed class StampRecord
    {
        public string Uuid;
        public DocumentKind Kind;
        public string Hash;          // hex digest of the document's cadena original (SHA-256 CFDI, SHA-1 retenciones)
        public string Tfd;           // the tfd:TimbreFiscalDigital element, with its namespace declarations
        public string IssuerRfc;
        public string ReceiverRfc;   // RFC, or NumRegIdTrib of a foreign receiver of retenciones
        public string Total;
        public string Sello;
        public DateTime FechaTimbrado;
        public long RequestId;       // global invoice request (getCFDIProcesa), 0 otherwise
        public string State = "Vigente";
        public string EstatusCancelacion = "";   // SAT cancellation status: "", "En proceso", "Cancelado sin aceptación"…
        public string[] Related = new string[0]; // UUIDs of the document's cfdi:CfdiRelacionado
    }

    internal sealed class Store
    {
        private readonly Dictionary<string, StampRecord> byUuid = new Dictionary<string, StampRecord>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, StampRecord> byHash = new Dictionary<string, StampRecord>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<long, StampRecord> byRequest = new Dictionary<long, StampRecord>();
        private long lastRequestId = 1000;

        public void Add(StampRecord record)
        {
            byUuid.Add(record.Uuid, record);
            byHash.Add(record.Hash, record);
            if (record.RequestId != 0)
            {
                byRequest.Add(record.RequestId, record);
            }
        }

        public long NextRequestId()
        {
            return ++lastRequestId;
        }

        public StampRecord ByUuid(string uuid)
        {
            StampRecord record;
            return uuid != null && byUuid.TryGetValue(uuid, out record) ? record : null;
        }

        public StampRecord ByHash(string hash)
        {
            StampRecord record;
            return hash != null && byHash.TryGetValue(hash, out record) ? record : null;
        }

        public IEnumerable<StampRecord> All()
        {
            return byUuid.Values;
        }

        public StampRecord ByRequest(long requestId)
        {
            StampRecord record;
            return byRequest.TryGetValue(requestId, out record) ? record : null;
        }
    }
}
