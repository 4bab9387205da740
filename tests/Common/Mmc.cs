using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ManagementConsole;

namespace DallaDex.Tests
{
    // What the console tests share: the hosted server (scripts/server.sh) and the account a
    // connection node signs in with, one console session connected to it as the node opens it,
    // the snap-in the pages take their images from, reflection on the forms' members, and a closer
    // for the boxes and dialogs shown.
    static class Mmc
    {
        public static readonly string UrlPrefix = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("DALLADEX_HTTP_PORT") ?? "18080") + "/";
        public static readonly NetworkCredential Admin = new NetworkCredential(@"CORP\Administrator", "Passw0rd!");
        static ManagementSession s_session;

        public static ManagementSession Session
        {
            get
            {
                if (s_session == null)
                {
                    ManagementSession session = new ManagementSession();
                    session.connect(UrlPrefix, Admin);
                    s_session = session;
                }
                if (ManagementSnapIn.TheSnapIn == null)
                {
                    ManagementSnapIn.TheSnapIn = new ManagementSnapIn();
                    for (int i = 0; i < 35; i++)
                        ManagementSnapIn.TheSnapIn.m_Images.Add(new Bitmap(16, 16));
                }
                return s_session;
            }
        }

        public static T Field<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                    return (T)fi.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (mi == null)
                    continue;
                try
                {
                    return mi.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
            throw new MissingMethodException(method);
        }

        public static object New(Type type, params object[] args)
        {
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
        }

        // Lets the shown forms handle their messages until the condition holds (or 20 seconds pass).
        public static void Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
                Application.DoEvents();
        }
    }

    // Answers the message boxes shown while it is in use, keeping their texts, and hands each other
    // modal dialog to the given action (which closes it).
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly Timer timer = new Timer();

        public Dialogs(DialogResult answer, Action<Form> dialog = null)
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add(Mmc.Field<string>(box, "msgbox_text"));
                        box.DialogResult = answer;
                    }
                    else if (dialog != null)
                    {
                        timer.Stop();
                        dialog(box);
                        timer.Start();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose() { timer.Dispose(); }
    }
}
