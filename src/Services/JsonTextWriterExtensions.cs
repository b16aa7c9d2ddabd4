/*
 * Serializes a SimpleProduct as one flat JSON object on an open JsonTextWriter, writing id, name,
 * price, tax, unit and color in that order.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing;

namespace SyroFen.CytaVik.Services
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class JsonTextWriterExtensions
    {
        public static void WriteSimpleProduct(this JsonTextWriter writer, SimpleProduct product)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("id");
            writer.WriteValue(product.Id);
            writer.WritePropertyName("name");
            writer.WriteValue(product.Name);
            writer.WritePropertyName("price");
            writer.WriteValue(product.Price);
            writer.WritePropertyName("tax");
            writer.WriteValue(product.Tax);
            writer.WritePropertyName("unit");
            writer.WriteValue(product.Unit);
            writer.WritePropertyName("color");
            // When HasColor is false the color is written as JSON null; otherwise ColorTranslator
            // gives a color name or a #RRGGBB string.
            writer.WriteValue(product.HasColor ? ColorTranslator.ToHtml(product.Color) : null);
            writer.WriteEndObject();
        }
    }
}
