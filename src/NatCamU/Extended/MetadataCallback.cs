/*
 * Callback that receives one metadata value, limited to IMetadata implementations.
 */
namespace NatCamU.Extended {
    using NatCamU.Core.Utilities;

    [ExtDoc(102)]
    public delegate void MetadataCallback<Metadata> (Metadata metadata) where Metadata : IMetadata;
}
