/*
 * Stand-in for MediaPortal's plug-in interfaces in MediaPortal.GUI.Library (the host program is not
 * rebuilt): the members a process plug-in with a setup dialog implements.
 */
namespace MediaPortal.GUI.Library
{
  public interface IPlugin
  {
    void Start();
    void Stop();
  }

  public interface ISetupForm
  {
    string PluginName();
    string Description();
    string Author();
    void ShowPlugin();
    bool CanEnable();
    int GetWindowId();
    bool DefaultEnabled();
    bool HasSetup();
    bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage);
  }
}
