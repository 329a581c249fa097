/*
 * Describes one entity with its set name, namespace, optional base type and abstract flag, plus
 * lists of Scalar and Reference members.
 */
using System.Collections.Generic;

namespace Zendenia.CodeGenerator.DataObjects
{
    public class Entity
    {
        #region Declarations

        //Public
        public string SetName { get; set; }
        public string Name { get; set; }
        public string Namespace { get; set; }
        public string BaseName { get; set; }
        public string BaseNamespace { get; set; }
        public bool IsAbstract { get; set; }
        public int KeyCount { get; set; }
        public List<Scalar> Scalars { get; private set; }
        public List<Reference> References { get; private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Both lists start empty and have private setters, so callers add members to these
        /// instances rather than swap them; KeyCount starts at zero.
        /// </summary>
        public Entity()
        {
            KeyCount = 0;
            Scalars = new List<Scalar>();
            References = new List<Reference>();
        }

        #endregion
    }
}
