// Stand-in for the SA.* plugin's gallery (SA.CrossPlatform.App: UM_Application.GalleryService.PickImage): the
// device's picker. It answers with the image file that the user named to the host (`pick PATH`), else it
// reports that nothing was picked.
using System;
using SA.Foundation.Templates;
using StandIn;

namespace StandIn
{
    public static class GalleryStandIn
    {
        /// <summary>The file the picker returns next (set by the host's `pick PATH`); used once.</summary>
        public static string NextPick;
        static GalleryStandIn() => Engine.ResetActions.Add(() => NextPick = null);
    }
}

namespace SA.CrossPlatform.App
{
    public class UM_Media
    {
        public string Path { get; }
        public UM_Media(string path) { Path = path; }
    }

    public class UM_MediaResult : SA_Result
    {
        public UM_Media Media { get; }
        public UM_MediaResult(UM_Media media) { Media = media; }
        public UM_MediaResult(SA_Error error) : base(error) { }
    }

    public interface UM_iGalleryService
    {
        void PickImage(int maxThumbnailSize, Action<UM_MediaResult> callback);
    }

    public static class UM_Application
    {
        public static UM_iGalleryService GalleryService { get; } = new Gallery();

        class Gallery : UM_iGalleryService
        {
            public void PickImage(int maxThumbnailSize, Action<UM_MediaResult> callback)
            {
                var path = GalleryStandIn.NextPick;
                GalleryStandIn.NextPick = null;
                var result = path == null ? new UM_MediaResult(new SA_Error(1, "User canceled")) : new UM_MediaResult(new UM_Media(path));
                Engine.NextFrame(() => callback(result));
            }
        }
    }
}
