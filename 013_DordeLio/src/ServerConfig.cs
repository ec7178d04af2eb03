/*
 * Serializable server settings (port, auto start, interval, last selected adapter). The defaults
 * 8080, false, 50 and 0 match the DefaultValue attributes, and the copy constructor duplicates all
 * four fields.
 */
using System;
using System.ComponentModel;

namespace DordeLio
{

    [Serializable]
    public class ServerConfig
    {
      public ServerConfig(ServerConfig serverConfig)
      {
        port = serverConfig.port;
        autoStart = serverConfig.autoStart;
        interval = serverConfig.interval;
        lastSelectedAdapter = serverConfig.lastSelectedAdapter;
      }

      public ServerConfig()
      {
        port = 8080;
        autoStart = false;
        interval = 50;
        lastSelectedAdapter = 0;
      }

      [DefaultValue(8080)]
      public int port;
      [DefaultValue(false)]
      public bool autoStart;
      [DefaultValue(50)]
      public int interval;  
      [DefaultValue(0)]
      public int lastSelectedAdapter;
    }
}
