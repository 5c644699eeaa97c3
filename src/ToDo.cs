/// <summary>
/// Declares an empty class without fields, methods or behaviour.
/// </summary>
public class ToDo {
}
