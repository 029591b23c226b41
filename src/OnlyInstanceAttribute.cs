using System;

// Marks a screen that the scene holds once.
[AttributeUsage(AttributeTargets.Class)]
public class OnlyInstanceAttribute : Attribute
{
}
