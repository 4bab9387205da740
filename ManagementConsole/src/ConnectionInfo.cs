/*
 * Holds the settings for reaching a server over HTTP or HTTPS, checking most values as they are
 * set and deriving a URL prefix and credentials from them. Port and secure flag are linked:
 * switching the secure flag moves a port that matches the old default to the new default, and the
 * URL omits the port whenever it equals the current default. Custom serialization saves server,
 * port, both flags and user, and restores them straight into the fields.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using Common.Constraints;

namespace ManagementConsole
{
    [Serializable()]
    public class ConnectionInfo : ISerializable
    {
        /// <summary>
        /// The pattern accepts word characters or hyphens in dot-separated labels, so a scheme,
        /// port, slash, or a leading, trailing or doubled dot fails it.
        /// </summary>
        [StringMaxLengthConstraint(256)]
        [RequiredConstraint]
        [RegularExpressionConstraint(@"^[\w\-]+(\.[\w\-]+)*$")]
        private String m_server;                // Host name of the DallaDex server
        private int m_port = 80;                // Port number used to connect to SFT

        private bool m_useSecureConnection;   // Flag indicates whether use secure Http
        private bool m_useLocalAccount = true;  // Flag indicates whether use local account

        [StringMaxLengthConstraint(256)]
        private String m_user;                // SFT user name
        [StringMaxLengthConstraint(128)]        
        private String m_password;            // Password (not serialized)

        public string server 
        { 
            get
            {
                return m_server;
            }
            set
            {
              // The field is named here by string, so renaming m_server means changing this
              // argument too.
              ConstraintAttribute.CheckFieldValue(GetType(),"m_server",value);
              m_server = value;
            }
        }


        private int defaultPort
        {
            get
            {
                // 443 and 80 are the standard HTTPS and HTTP ports.
                return this.m_useSecureConnection ? 443 : 80;       
            }
        }

        public int port 
        { 
            get
            {
                return m_port;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(GetType(),"m_port",value);
                m_port = value;
            }
        }


        public bool useSecureConnection
        {
            get
            {
                return m_useSecureConnection;
            }
            set
            {
                // defaultPort is read before the flag changes, so it tests the old mode: port 80
                // with the flag turned on becomes 443, while a custom port such as 8080 is left
                // alone.
                if (m_port == defaultPort) // if same as defaults set the other to default too
                {
                    m_useSecureConnection = value;
                    m_port = defaultPort;
                }
                else
                {
                    m_useSecureConnection = value;
                }
            }
        }


        public bool useLocalAccount
        {
            get
            {
                return m_useLocalAccount;
            }
            set
            {
                m_useLocalAccount = value;
            }
        }


        public string user 
        { 
            get
            {
                return m_user;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(GetType(),"m_user",value);
                m_user = value;
            }
        }

        
        public string password 
        { 
            get
            {
                return m_password;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(GetType(),"m_password",value);
                m_password = value;
            }
        }

        // Gets the server's url
        public string urlPrefix
        {
            get
            {
                string url = m_useSecureConnection ? "https://" : "http://";
                url = url + m_server;
                if (m_port != defaultPort)
                    url = url + ":" + m_port;
                url = url + "/";

                return url;
            }
        }


        // Returns network credential, or null when the local account is used
        public NetworkCredential credential
        {
            get
            {
                if (m_useLocalAccount)
                    return null;
                else
                {
                    NetworkCredential cred = new NetworkCredential(m_user, m_password);
                    return cred;
                }
            }
        }

        // Returns whether or not a password is needed
        public bool requirePassword
        {
            get
            {
                // True only for a non-local account with no password; after deserialization the
                // password is always null, so such a connection needs one entered again.
                return (m_useLocalAccount == false && m_password == null);
            }
        }






        public ConnectionInfo() { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // SerializationInfo looks entries up by name, so the order of these calls does not
            // matter, but the names must match those read in the deserialization constructor.
            info.AddValue("server", server);
            info.AddValue("useSecureConnection", useSecureConnection);
            info.AddValue("port", port);
            info.AddValue("useLocalAccount", useLocalAccount);
            info.AddValue("user", user);
        }

        public ConnectionInfo(SerializationInfo info, StreamingContext context)
        {
            m_server = info.GetString("server");
            // These reads have no fallback, so a stream lacking any of these four entries makes
            // construction fail.
            m_port = info.GetInt32("port");
            m_useLocalAccount = info.GetBoolean("useLocalAccount");
            m_user = info.GetString("user");
            try
            {
                // Set on the field directly, so the stored port is kept as saved. Streams without
                // this entry throw here and keep the plain link.
                m_useSecureConnection = info.GetBoolean("useSecureConnection"); // for backwards compatibility
            }
            catch (Exception)
            {                
            }
        }
    }
}
