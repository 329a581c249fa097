/*
 * Holds a named group of Entity objects in two separate lists, Entities and Structures. The
 * constructor creates both lists and callers can fill them but not replace them.
 */
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator.DataObjects
{
    public class Container
    {
        #region Declarations

        //Public
        public string Name { get; set; }
        public Collection<Entity> Entities { get; private set; }
        public Collection<Entity> Structures { get; private set; }
        #endregion

        #region Constructors

        public Container()
        {
            Entities = new Collection<Entity>();
            Structures = new Collection<Entity>();
        }

        #endregion
    }
}
