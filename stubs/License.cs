// Stand-ins for the maker's registration, licence, dongle and process-protection libraries. The
// checks refuse: no registration, key, setting or date passes them here.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using EldeTix.Common.DataEntity.Common;
using EldeTix.Cy.CalnenorCyResource.SystemApp;

namespace EldeTix.Common.Encrypt
{
    public class EncryptApp
    {
        /// <summary>The registration check of company, address and serial: refused.</summary>
        public bool CabcdefghJrhjkfCp(string company, string address, string serial)
        {
            return false;
        }

        public VisionType GetVision() { return VisionType.Null; }

        public List<SoftType> GetSoft() { return new List<SoftType>(); }

        public string GetModuleCode() { return ""; }

        public string GetModuleCode1() { return ""; }

        public int GetMonths() { return 0; }
    }

    /// <summary>DES with the first eight bytes of the given key as key and IV; text is Base64.</summary>
    public class DES_
    {
        private readonly byte[] key = new byte[8];

        public DES_(string key)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            Array.Copy(bytes, this.key, Math.Min(8, bytes.Length));
        }

        public string Decrypt(string text)
        {
            using (DES des = DES.Create())
            using (ICryptoTransform t = des.CreateDecryptor(key, key))
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}

namespace EldeTix.Common.CalnenorLicense
{
    public static class LicenseCheck
    {
        public static DataBaseData CurrentDataBase { get; set; }

        /// <summary>The dongle or network licence: none is found, so it refuses (nonzero).</summary>
        public static int License3() { return 1; }

        public static void AlonePos(string key) { }

        public static void Alone(string key) { }
    }

    public static class ModuleLicense
    {
        public static DataTable GetPermisModule1(string moduleCode, string moduleCode1) { return new DataTable(); }
    }
}

namespace EldeTix.Common.ProtectApp
{
    /// <summary>Process protection: nothing to watch over here.</summary>
    public static class ProtectApp
    {
        public static void OpenProtectSync(string name) { }

        public static void CloseProtectSync(string name) { }
    }
}

namespace EldeTix.Cy.CalnenorCyResource.SystemApp
{
    public enum VisionType { Null, StandAlonePOS }

    public enum SoftType { MelvaLio, MelvaLioPlat }

    public enum SystemRegType { Null, Full, TestMobile, TestMobileHM }

    public static class VersionCommApp
    {
        public static VisionType VisionTypeApp { get; set; }
    }

    public static class VersionApp
    {
        public static string GetSoftName(List<SoftType> soft) { return string.Join(",", soft); }
    }

    public static class CurrentProperty
    {
        public static List<SoftType> SoftTypeApp { get; set; }
        public static string SoftTypeName { get; set; }
        public static DataTable ModuleLicTable { get; set; }
    }

    public static class AppVar
    {
        public static SystemRegType RegType { get; set; }
        public static Form SplashForm { get; set; }
    }

    /// <summary>The running program's message channel: nothing to set up here.</summary>
    public static class AppRunMessage
    {
        public static string ComShortName { get { return "单店"; } }

        public static bool RunInit(string startupPath) { return Directory.Exists(startupPath); }
    }
}
