/*
 * Declares an abstract class with no members, whose protected constructor means only derived
 * classes can create instances.
 */
namespace Editor.Driver {
    public abstract class DriverBase {
        protected DriverBase() { }
    }
}
