/*
 * Plain data holders for branding text, web links, hardware IDs, device types and named helper
 * links, all exposed as public fields. Only CorporateData's constructor sets defaults; NamedLink
 * and DeviceType start with every field at its type default.
 */
namespace Corporate
{
  using System;

  // corporate data

  public class NamedLink
  {
    public string Name;
    public LinkType Type;
    public string Path;
    public NamedLink()
    {
    }
  }

  public class DeviceType
  {
    public int ID;
    public string Name;
    public DeviceType()
    {
    }
  }

  public class CorporateData
  {
    public string CompanyName;
    public string ProductName;
    public string ApplicationName;
    public string ApplicationDescription;
    public string Copyright;
    // address info
    public string Contact;
    public string Comments;
    // links for web sites
    public string URLabout;
    public string URLupdate; // for download of update list
    public string URLhelp;
    public string HelpTelephone;
    // Hardware ID
    public string PID;
    public string VID;
    public string URLdownload;

    // device types
    public DeviceType[] DeviceTypes;
    // replace {0} in handle unknown type strings
    public string DeviceTypePrefix0;
    public string DeviceTypeSuffix0;
    public string DeviceTypePrefix1;
    public string DeviceTypeSuffix1;
    public string DeviceTypePrefix2;
    public string DeviceTypeSuffix2;

    public NamedLink[] HelperLink;

    public CorporateData()
    {
      CompanyName="Company Name";
      ProductName="USB IR CAM";
      ApplicationName="USB IR CAM";
      ApplicationDescription="Process Imager Software";
      // Unset text fields get empty strings rather than null, so string operations on a default
      // instance do not need null checks.
      Copyright="";
      Contact="Contact Info";
      Comments="Please Contact:  Your local administrator";
      URLabout="";
      URLupdate="";
      URLhelp="";
      HelpTelephone="";
      VID="0403";
      PID="DE37";
      URLdownload="";
      // DeviceTypes starts as null while HelperLink starts as an empty array, so code reading a
      // default instance must null-check DeviceTypes but can loop over HelperLink directly.
      DeviceTypes=null;
      DeviceTypePrefix0="";
      DeviceTypeSuffix0="";
      DeviceTypePrefix1="";
      DeviceTypeSuffix1="";
      DeviceTypePrefix2="";
      DeviceTypeSuffix2="";
      HelperLink=new NamedLink[0];
    }
  }
}
