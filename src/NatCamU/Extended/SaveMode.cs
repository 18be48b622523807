/*
 * Save targets are bit flags, so documents plus gallery is 1 | 2 = 3; SaveCallback receives the
 * mode together with a path.
 */
namespace NatCamU.Extended {

    using System;
    using NatCamU.Core.Utilities;

    [ExtDoc(104)]
    public delegate void SaveCallback (SaveMode mode, string path);

    [ExtDoc(119)]
    [System.Flags]
    public enum SaveMode : byte {
        [ExtDoc(120)]
        SaveToAppDocuments = 1 << 0,
        [ExtDoc(121)]
        SaveToPhotoGallery = 1 << 1,
        [ExtDoc(122)]
        SaveToPhotoAlbum = 1 << 2
    }
}
