// Client of the outside Microsoft Dynamics BeLive hotel (PMS) WCF service "TPVITBase", at the address of the PMS interface's WebserviceURL.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Web.TPVITBase
{
    /// <summary>
    /// The service contract: the bookings in house of a hotel.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "TPVITBase.ITPVITBase")]
    public interface ITPVITBase
    {
        [OperationContract(Action = "http://tempuri.org/ITPVITBase/GetBookInHouse", ReplyAction = "http://tempuri.org/ITPVITBase/GetBookInHouseResponse")]
        oBookInHouseList GetBookInHouse(string hotel);
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/TPVITBase")]
    public class oBookInHouseList
    {
        [DataMember]
        public oBooking[] BookingList { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/TPVITBase")]
    public class oBooking
    {
        [DataMember]
        public int AD { get; set; }

        [DataMember]
        public int CHD { get; set; }

        [DataMember]
        public DateTime DateIn { get; set; }

        [DataMember]
        public DateTime DateOut { get; set; }

        [DataMember]
        public string Hotel { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Room { get; set; }
    }

    /// <summary>
    /// Calls the service over the binding and address the caller gives; a service that doesn't
    /// answer raises the communication exception of the failed call.
    /// </summary>
    public class TPVITBaseClient : ClientBase<ITPVITBase>, ITPVITBase
    {
        public TPVITBaseClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public oBookInHouseList GetBookInHouse(string hotel)
        {
            return this.Channel.GetBookInHouse(hotel);
        }
    }
}
