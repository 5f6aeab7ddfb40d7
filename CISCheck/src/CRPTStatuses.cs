/*
 * Translates a status string from a check reply into a display triple of the code, a Russian
 * caption and a hex web colour. Upper-case codes such as INTRODUCED and lower snake-case codes
 * such as in_circulation are both recognised. Several codes map to the same caption and colour.
 */
namespace CISCheck;

public static class CRPTStatuses
{
    public static StatusDecorate Status(string statusName)
    {
        // These defaults match the default branch, so an unmatched input yields UNKNOWN in black
        // either way.
        var status = new StatusDecorate();
        status.Name = "UNKNOWN";
        status.Text = "Неизвестный статус";
        status.WebColor = "#000000";
        // Matching is exact and case-sensitive, so "introduced" or "Introduced" falls to default.
        // A null statusName also reaches default, since no case is null.
        switch (statusName)
        {
            case "INTRODUCED":
                status.Name = statusName;
                status.Text = "В обороте";
                status.WebColor = "#169179";
                break;
            // RETIRED and WITHDRAWN produce identical caption and colour, so only Name, which
            // keeps the incoming code, tells them apart.
            case "RETIRED":
                status.Name = statusName;
                status.Text = "Выбыл из оборота. Продан";
                status.WebColor = "#e03e2d";
                break;
            case "EMITTED":
                status.Name = statusName;
                status.Text = "Эмитирован. Выпущен";
                status.WebColor = "#f1c40f";
                break;
            case "APPLIED":
                status.Name = statusName;
                status.Text = "Эмитирован. Получен (нанесен)";
                status.WebColor = "#e67e23";
                break;
            case "WITHDRAWN":
                status.Name = statusName;
                status.Text = "Выбыл из оборота. Продан";
                status.WebColor = "#e03e2d";
                break;
            case "WRITTEN_OFF":
                status.Name = statusName;
                status.Text = "Списан";
                status.WebColor = "#7e8c8d";
                break;
            case "in_circulation":
                status.Name = statusName;
                status.Text = "В обороте";
                status.WebColor = "#169179";
                break;
            case "in_sale":
                status.Name = statusName;
                status.Text = "Выбыл из оборота. Продан в розницу";
                status.WebColor = "#e03e2d";
                break;
            case "emission":
                status.Name = statusName;
                status.Text = "Эмитирован";
                status.WebColor = "#f1c40f";
                break;
            case "emitted":
                status.Name = statusName;
                status.Text = "Эмитирован";
                status.WebColor = "#f1c40f";
                break;
            case "in_partial_medical_use":
                status.Name = statusName;
                status.Text = "Частично выдан для медицинского применения";
                status.WebColor = "#e67e23";
                break;
            case "out_of_circulation":
                status.Name = statusName;
                status.Text = "Выведен из оборота";
                status.WebColor = "#e03e2d";
                break;
            case "in_partial_ooc":
                status.Name = statusName;
                status.Text = "Частично списан";
                status.WebColor = "#7e8c8d";
                break;
            default:
                status.Name = "UNKNOWN";
                status.Text = "Неизвестный статус";
                status.WebColor = "#000000";
                break;
        }
        return status;
    }
    
    /// <summary>
    /// A mutable struct returned by value, so changing a returned copy has no effect on later calls
    /// to Status, which builds a new one each time.
    /// </summary>
    public struct StatusDecorate
    {
        public string Name;
        public string Text;
        public  string WebColor;
    }
}
