/*
 * Holds a type value and its display text, both set once in the constructor and exposed read-only.
 */
namespace ManagementConsole.AccountAuthorities {
    public class CodeDomainType {
        private string m_type;
        private string m_displayType;

        public CodeDomainType(string t, string dispT) {
            m_type = t;
            m_displayType = dispT;
        }

        public string type { get { return (m_type); }}
        public string displayType { get { return (m_displayType); } }
    }
}
