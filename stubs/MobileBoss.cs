// Stand-ins for the maker's mobile-boss and upgrade libraries. The boss service is a local HTTP
// listener that answers the boss's phone with the synced data in MBDataCache as XML; the upgrade
// server is not to be had. The remaining types only give the namespaces the program names.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using EldeTix.CalnenorCommDataBase;
using EldeTix.Common.DataBase;

namespace EldeTix.CalnenorMobileUtility
{
    public static class MBDBConfigApp
    {
        public static DalConfig DbConfig { get; private set; }

        /// <summary>Takes the program's connection settings for the mobile-boss work.</summary>
        public static void SetDBConfig()
        {
            DbConfig = AppProperty.DbConfig;
        }
    }
}

namespace EldeTix.CalnenorMobileUtility.Business.MobileBoss
{
    /// <summary>The synced tables, one for each name.</summary>
    public static class MBDataCache
    {
        private static readonly DataSet data = new DataSet("MobileBoss");

        public static void SetData(string name, DataTable table)
        {
            lock (data)
            {
                if (data.Tables.Contains(name))
                {
                    data.Tables.Remove(name);
                }
                table.TableName = name;
                data.Tables.Add(table);
            }
        }

        public static void ClearCache()
        {
            lock (data)
            {
                data.Tables.Clear();
            }
        }

        public static string ToXml()
        {
            lock (data)
            {
                StringWriter writer = new StringWriter();
                data.WriteXml(writer);
                return writer.ToString();
            }
        }
    }

    /// <summary>The boss service's state texts, for whoever prints them.</summary>
    public static class MBStateMsg
    {
        public static event Action<string> Printed;

        public static void Print(string text)
        {
            Action<string> printed = Printed;
            if (printed != null)
            {
                printed(text);
            }
        }
    }

    public class MBBossService
    {
        private HttpListener listener;

        public bool IsRunning
        {
            get { return listener != null; }
        }

        /// <summary>Listens on http://host:port/; throws when the port cannot be had.</summary>
        public void Start(string host, int port)
        {
            HttpListener l = new HttpListener();
            l.Prefixes.Add(string.Format("http://{0}:{1}/", host, port));
            try
            {
                l.Start();
            }
            catch
            {
                l.Close();
                throw;
            }
            listener = l;
            l.BeginGetContext(OnRequest, l);
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private void OnRequest(IAsyncResult ar)
        {
            HttpListener l = (HttpListener)ar.AsyncState;
            HttpListenerContext context;
            try
            {
                context = l.EndGetContext(ar);
                l.BeginGetContext(OnRequest, l);
            }
            catch (Exception)
            {
                return; // stopped
            }
            byte[] body = Encoding.UTF8.GetBytes(MBDataCache.ToXml());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
            MBStateMsg.Print("已应答 " + context.Request.RemoteEndPoint);
        }
    }
}

namespace EldeTix.CalnenorCyResource.UpgradeApp
{
    public class Upgrader
    {
        /// <summary>The maker's upgrade server cannot be reached from here.</summary>
        public void Upstart()
        {
            throw new InvalidOperationException("升级服务器无法连接");
        }
    }
}

namespace EldeTix.CalnenorMobileUtility.SingleInstance { public class NamespaceMarker { } }
namespace EldeTix.CalnenorMobileUtility.Bean { public class NamespaceMarker { } }
namespace EldeTix.Common.IO { public class NamespaceMarker { } }
namespace EldeTix.Common.Stream { public class NamespaceMarker { } }
namespace EldeTix.Common.BeanDataAccess { public class NamespaceMarker { } }
namespace EldeTix.Common.WinUI.Forms { public class NamespaceMarker { } }
namespace EldeTix.DataEntity { public class NamespaceMarker { } }
namespace EldeTix.Cy.CalnenorCyResource.Mobile { public class NamespaceMarker { } }
namespace EldeTix.Cy.CalnenorCyResource.UserManage { public class NamespaceMarker { } }
namespace EldeTix.Cy.CalnenorCyResource.Stream { public class NamespaceMarker { } }
namespace EldeTix.Cy.CalnenorCyResource.MsgWarn { public class NamespaceMarker { } }
namespace EldeTix.Cy.CalnenorCyUpgrade { public class NamespaceMarker { } }
namespace EldeTix.CalnenorCyResource.MsgWarn { public class NamespaceMarker { } }
