using System;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Documents;
using PrintDocument.PrintModel;
using log4net;

namespace PrintDocument.DocumentRenderer
{
    /// <summary>
    /// Satisfies IDocumentRenderer with an empty Render, so the passed document is left unchanged
    /// and data is not read.
    /// </summary>
    public class VipRegistrationRenderer : IDocumentRenderer
    {
        public void Render(FlowDocument doc, Object data)
        {
        }
    }
}
