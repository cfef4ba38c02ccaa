/*
 * Asks a server whether a newer version exists. If one does, it either launches an already-present
 * installer whose MD5 matches or starts an asynchronous download. The request carries the form's
 * ver_old, qudaohao and macaddr values. The JSON reply supplies ver, lnk and md5. Any exception is
 * swallowed, so a failed check leaves the program running unchanged.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Diagnostics;

namespace ADGoMaster
{
    class SetNetPoint:Work_net
    {
        public SetNetPoint(Form1 _form1):
            base(_form1)
        {

        }
        public override void Run()
        {

            try
            {
                    string serverver;
                    string realurl;
                    string url = "http://u.example/sls/api?v=" + _form1.ver_old + "&q=" + _form1.qudaohao + "&m=" + _form1.macaddr + "&a=s";
                    crifanLib lib = new crifanLib();
                    string jsonstr = lib.getUrlRespHtml(url, "gb2312");
                    // An empty response skips the update.
                    if (!jsonstr.Equals(""))
                    {
                        JObject jo = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(jsonstr);

                        serverver = jo["ver"].ToString();
                        if (serverver.Equals(_form1.ver_old))
                    {
                        return;
                    }
                        realurl = jo["lnk"].ToString();
                        string md5 = jo["md5"].ToString();

                        // The local name is the last path segment of the link, so an installer
                        // saved on an earlier run is found under the same name.
                        _form1.downloadfilename = System.IO.Path.GetFileName(realurl);

                        if (System.IO.File.Exists(_form1.path_abs_res + "\\" + _form1.downloadfilename))
                        {
                            MD5Code m_code = new MD5Code();
                            // The computed hash is lowercase hex, so it is uppercased before the
                            // case-sensitive comparison with the server's md5 value.
                            string fileMd5 = m_code.GetMD5HashFromFile(_form1.path_abs_res + "\\" + _form1.downloadfilename).ToUpper();
                            if (md5.Equals(fileMd5))
                            {
                                Process.Start(_form1.path_abs_res + "\\" + _form1.downloadfilename, "/silent");
                                Environment.Exit(0);
                            }
                            else
                            {
                                // A mismatched file is deleted and downloadok cleared before a new
                                // download starts. The new file goes to tempexe in the resource
                                // folder, and the form's completion handler takes over from there.
                                System.IO.File.Delete(_form1.path_abs_res + "\\" + _form1.downloadfilename);
                                _form1.downloadok = false;
                                //启动线程下载可执行文件

                                using (WebClient client = new WebClient())
                                {
                                    client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(_form1.client_DownloadFileCompleted1);
                                    client.DownloadFileAsync(new Uri(realurl), _form1.path_abs_res + "\\tempexe");
                                }

                            }
                        }
                        else
                        {
                            // This branch starts the same download as the mismatch branch and is
                            // used when no local file exists.
                            _form1.downloadok = false;
                            //启动线程下载可执行文件
                            using (WebClient client = new WebClient())
                            {
                                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(_form1.client_DownloadFileCompleted1);
                                client.DownloadFileAsync(new Uri(realurl), _form1.path_abs_res + "\\tempexe");
                            }
                        }
                       


                }
            }
            catch
            {

            }
        }
    }
}
