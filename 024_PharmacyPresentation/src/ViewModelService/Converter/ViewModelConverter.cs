/*
 * A TypeConverter over container view models. It reports that it can convert from and to
 * TSourceType, or a type whose direct base is TSourceType. ConvertFrom and ConvertTo only cast the
 * value, to TSourceType and TDestinationType respectively, so the object passed in is the one
 * returned.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModelService.Converter
{
    public class ViewModelConverter<TSourceType, TDestinationType> : TypeConverter where TSourceType : ContainerViewModel where TDestinationType : IContainerViewModel
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // BaseType covers only a direct subclass; a type two levels down falls through to the
            // base converter.
            if (sourceType == typeof(TSourceType) || sourceType.BaseType == typeof(TSourceType))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(TSourceType) || destinationType.BaseType == typeof(TSourceType))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value == null)
                return null;

            // A value that is not a TSourceType throws InvalidCastException here.
            return (TSourceType)value;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // destinationType is ignored; the value is cast to TDestinationType whatever type was
            // asked for.
            var viewModel = (TDestinationType)value;
            return viewModel;
        }
    }
}
