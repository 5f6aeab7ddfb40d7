/*
 * Looks up one code and shows what it returns: the constructor fetches a CRPTResponse through
 * CCResponseWorkerMAUI, passes it to GenOutput together with MainLayout, and then fills the fixed
 * labels. These labels stay hidden unless the response reports the code as found. The product name
 * and image come from the last catalog entry when one exists, and the status comes from either the
 * top-level status or goodData. Drug data is applied last. Any exception is shown as text in
 * ShortDesc.
 */
using CISCheck;
using System;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace CheckCodeMobile;

public partial class ResultsPage : ContentPage
{
    /// <summary>
    /// The constructor argument, used for both the lookup and the GenOutput call.
    /// </summary>
    private string code;
    /// <summary>
    /// Checks the platform's theme, not a theme the app may request.
    /// </summary>
    private bool IsDarkTheme()
    {
        return Application.Current.PlatformAppTheme == AppTheme.Dark;
    }

    public ResultsPage(string Code)
	{
        InitializeComponent();
        // Initialized before any AttachTooltip call below, using the page's root layout.
        TooltipService.Init(RootLayout);

        code = Code;
        // Only the dark theme changes colors here. StatusHeader and Status get their text color
        // later, from the status itself.
        if (IsDarkTheme())
        {
            ShortDesc.BackgroundColor = Color.FromArgb("#404040");
            ShortDesc.TextColor = Color.FromArgb("#919191");
            ProdHeader.BackgroundColor = Color.FromArgb("#ACACAC");
            ProdHeader.FontAttributes = FontAttributes.Bold;
            ProdHeader.TextColor = Color.FromArgb("#000000");
            ProdName.BackgroundColor = Color.FromArgb("#ACACAC");
            ProdName.TextColor = Color.FromArgb("#000000");
            TGHeader.BackgroundColor = Color.FromArgb("#ACACAC");
            TGHeader.FontAttributes = FontAttributes.Bold;
            TGHeader.TextColor = Color.FromArgb("#000000");
            TGName.BackgroundColor = Color.FromArgb("#ACACAC");
            TGName.TextColor = Color.FromArgb("#000000");
            ExciseHeader.BackgroundColor = Color.FromArgb("#ACACAC");
            ExciseHeader.FontAttributes = FontAttributes.Bold;
            ExciseHeader.TextColor = Color.FromArgb("#000000");
            Excise.BackgroundColor = Color.FromArgb("#ACACAC");
            Excise.TextColor = Color.FromArgb("#000000");
            StatusHeader.BackgroundColor = Color.FromArgb("#ACACAC");
            StatusHeader.FontAttributes = FontAttributes.Bold;
            Status.BackgroundColor = Color.FromArgb("#ACACAC");
        }
        try
        {
            // The lookup runs synchronously in the constructor, so the page is fully populated
            // when construction returns.
            CRPTResponse cr = CCResponseWorkerMAUI.GetCodeInfo(code);
            // Called before the null check below, so it receives cr even when the lookup returned
            // null.
            CCResponseWorkerMAUI.GenOutput(cr, MainLayout, code);
            // A null response, or one without codeFounded, leaves the labels hidden. The excise
            // row is shown only from the attribute loop.
            if (cr != null && cr.codeFounded)
            {
                ShortDesc.IsVisible = true;
                ProdHeader.IsVisible = true;
                ProdName.IsVisible = true;
                TGHeader.IsVisible = true;
                TGName.IsVisible = true;
                StatusHeader.IsVisible = true;
                Status.IsVisible = true;
                TGName.Text = cr.goodsgroupName;
                TooltipService.AttachTooltip(TGName, "Значение " + TGName.Text + " скопировано в буфер обмена");
                if (cr.catalogData != null)
                {
                    // The last catalogData element is taken as the product card; with three
                    // entries, that is index 2.
                    ProdName.Text = cr.catalogData[cr.catalogData.Count - 1].good_name;
                    TooltipService.AttachTooltip(ProdName, "Значение " + ProdName.Text + " скопировано в буфер обмена");
                    foreach (good_attrsItem aitem in cr.catalogData[cr.catalogData.Count - 1].good_attrs)
                    {
                        // Only attributes with this id fill the excise row. If several match, the
                        // last one's text remains and each adds a tooltip.
                        if (aitem.attr_id == 13796)
                        {
                            ExciseHeader.IsVisible = true;
                            Excise.IsVisible = true;
                            Excise.Text = aitem.attr_value + " " + CCExciseInfo.GetExciseInfo(aitem.attr_value);
                            TooltipService.AttachTooltip(Excise, "Значение " + Excise.Text + " скопировано в буфер обмена");
                        }
                    }
                    if (cr.catalogData[cr.catalogData.Count - 1].good_img != null)
                    {
                        Uri url = new Uri(cr.catalogData[cr.catalogData.Count - 1].good_img);
                        // Rebuilds the address as https from the IDN host and path only, so the
                        // original scheme, port, query and fragment are dropped.
                        ImgPhoto.Source = "https://" + url.IdnHost + url.AbsolutePath;
                    }
                    else
                    {
                        ImgPhoto.Source = "goods.png";
                    }
                }
                else
                {
                    // In this branch no tooltip is attached to the name and no image is set.
                    ProdName.Text = cr.productName;
                }
                // When alcoholData is present, the top-level status is used; otherwise
                // goodData.status is. The color and text both come from the same CRPTStatuses
                // lookup.
                if (cr.alcoholData != null)
                {
                    StatusHeader.TextColor = Color.FromArgb(CRPTStatuses.Status(cr.status).WebColor);
                    Status.TextColor = Color.FromArgb(CRPTStatuses.Status(cr.status).WebColor);
                    Status.Text = CRPTStatuses.Status(cr.status).Text;
                    TooltipService.AttachTooltip(Status, "Значение " + Status.Text + " скопировано в буфер обмена");
                }
                else
                {
                    StatusHeader.TextColor = Color.FromArgb(CRPTStatuses.Status(cr.goodData.status).WebColor);
                    Status.TextColor = Color.FromArgb(CRPTStatuses.Status(cr.goodData.status).WebColor);
                    Status.Text = CRPTStatuses.Status(cr.goodData.status).Text;
                    TooltipService.AttachTooltip(Status, "Значение " + Status.Text + " скопировано в буфер обмена");
                }
                // Runs after the catalog branch, so drug data overrides the name and, when
                // vidalData exists, the image. ProdName can receive a second tooltip here.
                if (cr.drugsData != null)
                {
                    ProdName.Text = cr.productName;
                    TooltipService.AttachTooltip(ProdName, "Значение " + ProdName.Text + " скопировано в буфер обмена");
                    if (cr.drugsData.vidalData != null)
                    {
                        if (cr.drugsData.vidalData.images != null)
                        {
                            // Only the first image in the list is used.
                            Uri url = new Uri(cr.drugsData.vidalData.images[0]);
                            ImgPhoto.Source = "https://" + url.IdnHost + url.AbsolutePath;
                        }
                        else
                        {
                            ImgPhoto.Source = "goods.png";
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Labels made visible before the exception stay visible next to this message.
            ShortDesc.IsVisible = true;
            ShortDesc.Text = "Ошибка получения информации: " + ex.Message;
        }
	}
}
