/*
 * Pairs an exception with a numeric error code and turns that code into text for the user. The
 * constructor that wraps another exception maps known exception types and web failure states to
 * codes. localizedMessage then uses the code, written as eight hex digits, as a key into the
 * Messages resources, falls back to the exception's own Message, fills in formatObjects and
 * appends the code. A code that no branch sets stays at its initial value.
 */
using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Runtime.Serialization;
using System.Reflection;
using System.Resources;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
    public class MCException : System.Exception
    {
        private string m_sourceUrl;
        public string sourceUrl
        {
            get { return m_sourceUrl; }
            set { m_sourceUrl = value; }
        }

        /// <summary>
        /// See #defines in ErrorStrings.h for a full list of error codes
        /// </summary>
        private uint m_errorNum = 0x0000C800;   //uninitialized is the base value 51200
        public uint errorNumber { get { return m_errorNum; } }

        /// <summary>
        /// The int cast keeps the bits and X8 pads to eight hex digits: 0x0000C800 gives
        /// "0000C800", which is also the resource key looked up below.
        /// </summary>
        public string errorNumberString { get { return ((int)m_errorNum).ToString("X8"); } }

        /// <summary>
        /// Arguments for {0}-style placeholders in the message text; while empty, the text is used
        /// as it stands.
        /// </summary>
        public ArrayList formatObjects = new ArrayList();

        public string localizedMessage
        {
            get 
            {
                string enumStr = this.errorNumberString;
                string message = messages.GetString(enumStr);
                // ResourceManager gives null for a missing key, so the exception's own Message is
                // used instead.
                if (message == null || message.Length == 0)
                {
                    message = this.Message;
                }

                // Resource texts may hold a doubled literal backslash-n; this turns each such pair
                // into two real line breaks.
                if (message.IndexOf("\\n\\n") >= 0)
                    message = message.Replace("\\n\\n", "\n\n");

                // Formatting runs only when arguments exist, so a placeholder index beyond the
                // supplied arguments throws FormatException here.
                if (formatObjects.Count > 0)
                    message = String.Format(message, formatObjects.ToArray());

                return message + "\n\nError code: " + enumStr; 
            }
        }
        #region constructors
        /// <summary>
        /// Shared by all instances and built once, when the type is first used.
        /// </summary>
        static System.Resources.ResourceManager messages = 
            new System.Resources.ResourceManager("ManagementConsole.Messages", typeof(MCException).Assembly);

        /// <summary>
        /// The base Exception keeps its default message, which is what localizedMessage falls back
        /// to when the code has no resource entry.
        /// </summary>
        public MCException(MCErrorCodes errorNum)
        {
            m_errorNum = (uint)errorNum;
        }

		/// <summary>
		/// ex must not be null, since ex.Message is read before the body runs.
		/// </summary>
		public MCException(MCErrorCodes errorNum, Exception ex) : base(ex.Message, ex)
		{
			m_errorNum = (uint)errorNum;
		}

        public MCException(Exception ex)
            : base(ex.Message, ex)
        {
            // Wrapping an MCException keeps its code and source URL rather than mapping them
            // again.
            if (ex is MCException)
            {
				m_errorNum = ((MCException)ex).errorNumber;
                sourceUrl = ((MCException)ex).sourceUrl;
            }
            else if (ex is DallaDex.ServerException)
            {
                m_errorNum = ((DallaDex.ServerException)ex).shortError;
            }
            else if (ex is System.Security.SecurityException)
            {
                m_errorNum = (uint)MCErrorCodes.Unauthorized;
            }
            else if (ex is System.Net.WebException)
            {
                WebException webEx = (WebException)ex;

                // WebException statuses not tested below keep the initial code.
                if (webEx.Status.Equals(WebExceptionStatus.ConnectFailure))
                {
                    m_errorNum = (uint)MCErrorCodes.UnableToConnect;
                }
                else if (webEx.Status.Equals(WebExceptionStatus.NameResolutionFailure))
                {
                    m_errorNum = (uint)MCErrorCodes.NameResolutionFailure;
                }
                else if (webEx.Status.Equals(WebExceptionStatus.ProtocolError))
                {
                    // With no HTTP response, resp is null, every status test fails and the generic
                    // HTTPError code is used.
                    HttpWebResponse resp = webEx.Response as HttpWebResponse;
                    if (resp != null && resp.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        m_errorNum = (uint)MCErrorCodes.InvalidUserOrPassword;
                    }
                    else if (resp != null && resp.StatusCode == HttpStatusCode.MethodNotAllowed)
                    {
                        m_errorNum = (uint)MCErrorCodes.HttpMethodNotAllowed;
                    }
                    else if (resp != null && resp.StatusCode == HttpStatusCode.NotFound)
                    {
                        m_errorNum = (uint)MCErrorCodes.HttpMethodNotAllowed;
                    }
                    else
                    {
                        m_errorNum = (uint)MCErrorCodes.HTTPError;
                    }
                }
                else if (webEx.Status.Equals(WebExceptionStatus.SecureChannelFailure))
                {
                    m_errorNum = (uint)MCErrorCodes.SecureChannelFailure;
                }
                else if (webEx.Status.Equals(WebExceptionStatus.Timeout))
                {
                    m_errorNum = (uint)MCErrorCodes.Timeout;
                }
                else if (webEx.Status.Equals(WebExceptionStatus.TrustFailure))
                {
                    m_errorNum = (uint)MCErrorCodes.TrustFailure;
                }
            }
            else if (ex is System.Runtime.Remoting.RemotingException)
            {
                m_errorNum = (uint)MCErrorCodes.RemotingError;
            }
            else if (ex is System.Runtime.Serialization.SerializationException)
            {
                m_errorNum = (uint)MCErrorCodes.SerializationException;
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// The URL is set after this(ex) runs, so it replaces any URL copied from a wrapped
        /// MCException.
        /// </summary>
        public MCException(Exception ex, string url) : this(ex)
        {
            m_sourceUrl = url;
        }
        #endregion
    }
}
