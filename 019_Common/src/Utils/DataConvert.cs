/*
 * A generic delegate type that takes two values of one type and returns a bool.
 */
using Model.UserModels;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows;

namespace Common.Utils
{
    public delegate bool CompareDelegate<T>(T x, T y);
}
