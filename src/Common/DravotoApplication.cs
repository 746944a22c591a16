/*
 * Names the application the library runs for, as set in ApplicationSettings.CurrentApplication.
 */
namespace Common
{
    public enum DravotoApplication
    {
        DravotoVideoConverter,
        DravotoVideoDownloader,
        DravotoAudioConverter
    }
}
