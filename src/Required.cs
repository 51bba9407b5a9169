/*
 * Declares an attribute for fields only, carrying an optional message, a warning flag and an
 * expected array length.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public class Required : Attribute {

    public string message;
    public bool isWarning;
    /// <summary>
    /// Stays -1 unless the int constructor sets it.
    /// </summary>
    public int requiredArrayLength = -1;

    public Required() {

    }

    public Required(string message) {
        this.message = message;
    }

    public Required(int requiredArrayLength) {
        this.requiredArrayLength = requiredArrayLength;
    }

    public Required(string message, bool isWarning) {
        this.message = message;
        this.isWarning = isWarning;
    }
}
