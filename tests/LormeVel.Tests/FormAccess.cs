using System.Reflection;

namespace LormeVel.Tests;

/// <summary>
/// Reaches the form's private controls and methods by name, so the tests drive the same code that
/// the menus and buttons run, without the dialogs around it.
/// </summary>
internal static class FormAccess
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

    /// <summary>
    /// Shows the main window as the program starts it, on General with no other tab visited.
    /// </summary>
    public static MainForm OpenMainForm()
    {
        MainForm form = new MainForm();
        form.Show();
        return form;
    }

    public static T Field<T>(this object target, string name)
    {
        return (T)FindField(target.GetType(), name).GetValue(target)!;
    }

    public static void SetField(this object target, string name, object? value)
    {
        FindField(target.GetType(), name).SetValue(target, value);
    }

    public static object? Call(this object target, string name, params object?[] args)
    {
        MethodInfo method = target.GetType().GetMethods(Members)
            .Single(m => m.Name == name && m.GetParameters().Length == args.Length);
        try
        {
            return method.Invoke(method.IsStatic ? null : target, args);
        }
        catch (TargetInvocationException ex) when (ex.InnerException != null)
        {
            throw ex.InnerException;
        }
    }

    public static Task CallAsync(this object target, string name, params object?[] args)
    {
        return (Task)target.Call(name, args)!;
    }

    private static FieldInfo FindField(Type type, string name)
    {
        for (Type? current = type; current != null; current = current.BaseType)
        {
            FieldInfo? field = current.GetField(name, Members);
            if (field != null)
            {
                return field;
            }
        }

        throw new MissingFieldException(type.Name, name);
    }
}
