/*
 * Checks one location XML node against a set of cross-field rules and appends one formatted line
 * to the shared `messages` string for each rule it breaks; it reports problems rather than
 * throwing. Most rules come in pairs: when a condition holds, an attribute must be present (and
 * often non-empty), and otherwise that same attribute must be absent. The conditions come from the
 * `cantidadTransportaCount` argument and from the instance flags `hasAutotransporte`,
 * `hasTransporteAereo`, `hasTransporteFerroviario` and `hasTransporteMaritimo`, so those flags
 * must be set before this runs. Station codes are looked up through `repository`, and a child
 * element, when present, is passed on to `ValidateUbicacionDomicilio`.
 */
namespace App.Validation {
    internal sealed partial class XmlRuleValidator {
        /// <summary>
        /// Appends to `messages` and returns nothing; several rules can fire for the same node, and
        /// each adds its own line.
        /// </summary>
        private void ValidateUbicacion(System.Xml.XmlNode ubicacion, int cantidadTransportaCount) {
            // With a positive count the first attribute must be present and non-empty; with zero
            // or a negative count, having it at all is an error, even when it is empty.
            if (cantidadTransportaCount > 0) {
                if ((((ubicacion.Attributes[StringPool.GetString(193323)]) == null || (string.IsNullOrEmpty(ubicacion.Attributes[StringPool.GetString(193323)].Value)))))
                    messages += FormatLine(StringPool.GetString(130960), string.Format(StringPool.GetString(193346), ""));
            }
            else if ((((ubicacion.Attributes[StringPool.GetString(193323)]) != null)))
                messages += FormatLine(StringPool.GetString(130960), string.Format(StringPool.GetString(193590), ubicacion.Attributes[StringPool.GetString(193323)].Value));
            // The `?.` makes a missing controlling attribute compare as null, which never equals
            // the pooled value, so a missing attribute falls to the else branch, where the
            // dependent attribute is forbidden.
            if (((ubicacion.Attributes[StringPool.GetString(193974)]?.Value == StringPool.GetString(121803)))) {
                if ((((ubicacion.Attributes[StringPool.GetString(79425)]) == null || (string.IsNullOrEmpty(ubicacion.Attributes[StringPool.GetString(79425)].Value)))))
                    messages += FormatLine(StringPool.GetString(140337), string.Format(StringPool.GetString(194023), ubicacion.Attributes[StringPool.GetString(193974)].Value));
            }
            else if ((((((ubicacion.Attributes[StringPool.GetString(79425)]) != null)))))
                messages += FormatLine(StringPool.GetString(140337), string.Format(StringPool.GetString(194263), ubicacion.Attributes[StringPool.GetString(193974)]?.Value, ubicacion.Attributes[StringPool.GetString(79425)].Value));
            // The null test comes first so the short-circuiting `||` never reads `.Value` of a
            // missing attribute; the message substitutes "" in that case.
            if ((((ubicacion.Attributes[StringPool.GetString(79425)]) != null))) {
                if ((((ubicacion.Attributes[StringPool.GetString(82050)]) == null) || (ubicacion.Attributes[StringPool.GetString(82050)].Value == StringPool.GetString(130227)) || (!(repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, ubicacion.Attributes[StringPool.GetString(82050)].Value)))))
                    messages += FormatLine(StringPool.GetString(194521), string.Format(StringPool.GetString(194532), ((ubicacion.Attributes[StringPool.GetString(82050)]) != null ? ubicacion.Attributes[StringPool.GetString(82050)].Value : "")));
            }
            else if ((((((ubicacion.Attributes[StringPool.GetString(82050)]) != null)))))
                messages += FormatLine(StringPool.GetString(194521), string.Format(StringPool.GetString(194930), ubicacion.Attributes[StringPool.GetString(82050)].Value));
            // Under `hasAutotransporte` the station attribute is forbidden; otherwise only its
            // presence is required, and an empty value passes here. The later station checks still
            // run whichever branch fires.
            if ((hasAutotransporte)) {
                if ((((ubicacion.Attributes[StringPool.GetString(131937)]) != null)))
                    messages += FormatLine(StringPool.GetString(195352), string.Format(StringPool.GetString(195363), ubicacion.Attributes[StringPool.GetString(131937)].Value));
            }
            else if ((((ubicacion.Attributes[StringPool.GetString(131937)]) == null)))
                messages += FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(195625), ""));
            // Runs only for air, rail or maritime transport, so road-only documents skip the
            // transport-key match.
            if ((((ubicacion.Attributes[StringPool.GetString(131937)]) != null))) {
                if (((hasTransporteAereo) || (hasTransporteFerroviario) || (hasTransporteMaritimo))) {
                    string claveTransporte = repository.GetEstacionClaveTransporte(ubicacion.Attributes[StringPool.GetString(131937)].Value);
                    // An unknown station gives an empty key, and the message is formatted with
                    // that empty key.
                    if ((string.IsNullOrEmpty(claveTransporte)))
                        messages += FormatLine(StringPool.GetString(195881), string.Format(StringPool.GetString(195892), ubicacion.Attributes[StringPool.GetString(131937)].Value, claveTransporte));
                    else {
                        // Each of the three known keys is allowed only under its own flag, and any
                        // other key leaves `allowed` false. For example, if the key equals the
                        // value paired with `hasTransporteAereo` but only `hasTransporteMaritimo`
                        // is set, an error is added.
                        var allowed = false;
                        if (claveTransporte == StringPool.GetString(50935)) {
                            if ((hasTransporteMaritimo))
                                allowed = true;
                        }
                        else if (claveTransporte == StringPool.GetString(50940)) {
                            if ((hasTransporteAereo))
                                allowed = true;
                        }
                        else if (claveTransporte == StringPool.GetString(71184)) {
                            if ((hasTransporteFerroviario))
                                allowed = true;
                        }
                        if ((!allowed))
                            messages += FormatLine(StringPool.GetString(195881), string.Format(StringPool.GetString(196278), ubicacion.Attributes[StringPool.GetString(131937)].Value, claveTransporte));
                    }
                }
            }
            if ((((ubicacion.Attributes[StringPool.GetString(131937)]) != null))) {
                if ((((ubicacion.Attributes[StringPool.GetString(131960)]) != null))) {
                    // `expected` is the repository's description for the station code, and the
                    // station name must match it exactly, case included.
                    string expected = repository.GetEstacionDescripcion(ubicacion.Attributes[StringPool.GetString(131937)].Value);
                    string nombreEstacion = ubicacion.Attributes[StringPool.GetString(131960)].Value;
                    // When the description is the pooled sentinel value, any non-empty name that
                    // differs from that sentinel (ignoring case) is taken as the expected value,
                    // so the exact-match check just below passes for it.
                    if (((((expected == StringPool.GetString(136589)) && (!(string.IsNullOrEmpty(nombreEstacion)))) && ((!(nombreEstacion.ToUpper() == StringPool.GetString(136589).ToUpper()))))))
                        expected = nombreEstacion;
                    if (((string.IsNullOrEmpty(nombreEstacion)) || (string.IsNullOrEmpty(expected)) || (nombreEstacion != expected)))
                        messages += FormatLine(StringPool.GetString(132940), string.Format(StringPool.GetString(197136), nombreEstacion, expected));
                    // `TryGetValue` receives `expected` by reference and can overwrite it. On a
                    // hit, a name equal to the sentinel (ignoring case) is an error, and so is a
                    // name that differs from a non-sentinel value.
                    if ((repository.TryGetValue(ubicacion.Attributes[StringPool.GetString(131937)].Value, ref expected))) {
                        if ((((nombreEstacion.ToUpper() == StringPool.GetString(136589).ToUpper()))))
                            messages += FormatLine(StringPool.GetString(197488), string.Format(StringPool.GetString(143354), ""));
                        else if ((((expected.ToUpper() != StringPool.GetString(136589).ToUpper()) && ((nombreEstacion != expected)))))
                            messages += FormatLine(StringPool.GetString(197488), string.Format(StringPool.GetString(197499), nombreEstacion, expected));
                    }
                }
                else
                    messages += FormatLine(StringPool.GetString(132940), string.Format(StringPool.GetString(196800), ""));
            }
            else if ((((ubicacion.Attributes[StringPool.GetString(131960)]) != null)))
                messages += FormatLine(StringPool.GetString(132940), string.Format(StringPool.GetString(197681), ubicacion.Attributes[StringPool.GetString(131960)].Value));
            // Maritimo requires a non-empty value for this attribute; for any other mode, having
            // it at all is an error.
            if ((hasTransporteMaritimo)) {
                if ((((ubicacion.Attributes[StringPool.GetString(131989)]) == null) || (string.IsNullOrEmpty(ubicacion.Attributes[StringPool.GetString(131989)].Value))))
                    messages += FormatLine(StringPool.GetString(133509), string.Format(StringPool.GetString(198041), ""));
            } else if ((((ubicacion.Attributes[StringPool.GetString(131989)]) != null))) {
                messages += FormatLine(StringPool.GetString(133509), string.Format(StringPool.GetString(198491), ""));
            }
            if ((((ubicacion.Attributes[StringPool.GetString(131937)]) != null))) {
                // Starts empty only to satisfy `ref`; the lookup result itself decides which rule
                // applies.
                string designadorIata = "";
                // This is the same lookup as the name check above. When the station code is found
                // there, the attribute checked next is forbidden.
                if ((repository.TryGetValue(ubicacion.Attributes[StringPool.GetString(131937)].Value, ref designadorIata))) {
                    if ((((ubicacion.Attributes[StringPool.GetString(129445)]) != null)))
                        messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(198953), ubicacion.Attributes[StringPool.GetString(131937)].Value, ubicacion.Attributes[StringPool.GetString(129445)].Value));
                } else {
                    // For a code that isn't found, air, rail and maritime require the attribute
                    // and a pass from the Kind46 check. A missing attribute is reported with a
                    // pooled fallback text in place of the value.
                    if (((hasTransporteFerroviario) || (hasTransporteMaritimo) || (hasTransporteAereo))) {
                        if ((((ubicacion.Attributes[StringPool.GetString(129445)]) == null) || (!(repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind46, ubicacion.Attributes[StringPool.GetString(129445)].Value)))))
                            messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(199669), ((ubicacion.Attributes[StringPool.GetString(129445)]) != null ? string.Format(StringPool.GetString(200305), ubicacion.Attributes[StringPool.GetString(129445)].Value) : StringPool.GetString(124474))));
                    }
                    // This is checked separately from the block above, so a document that combines
                    // road with another mode can get both messages.
                    if ((hasAutotransporte)) {
                        if ((((ubicacion.Attributes[StringPool.GetString(129445)]) != null)))
                            messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(200318), ubicacion.Attributes[StringPool.GetString(129445)].Value));
                    }
                }
            } else if ((((ubicacion.Attributes[StringPool.GetString(129445)]) != null)))
                messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(201080), ubicacion.Attributes[StringPool.GetString(129445)].Value));
            // Road and rail share one rule: the dependent attribute is required only when the
            // controlling attribute equals the pooled value. Each message spells out both flags
            // through one of two pooled strings per flag.
            if (((((hasAutotransporte) || (hasTransporteFerroviario))))) {
                if ((((ubicacion.Attributes[StringPool.GetString(201784)]?.Value == StringPool.GetString(201811))))) {
                    if ((((ubicacion.Attributes[StringPool.GetString(130923)]) == null)))
                        messages += FormatLine(StringPool.GetString(141832), string.Format(StringPool.GetString(201826), (hasAutotransporte ? StringPool.GetString(202420) : StringPool.GetString(129821)), (hasTransporteFerroviario ? StringPool.GetString(202420) : StringPool.GetString(129821)), ubicacion.Attributes[StringPool.GetString(201784)].Value));
                } else if ((((ubicacion.Attributes[StringPool.GetString(130923)]) != null)))
                    messages += FormatLine(StringPool.GetString(141832), string.Format(StringPool.GetString(202433), ubicacion.Attributes[StringPool.GetString(130923)].Value, ubicacion.Attributes[StringPool.GetString(201784)]?.Value, (hasAutotransporte ? StringPool.GetString(202420) : StringPool.GetString(129821)), (hasTransporteFerroviario ? StringPool.GetString(202420) : StringPool.GetString(129821))));
            }
            else if ((((ubicacion.Attributes[StringPool.GetString(130923)]) != null)))
                messages += FormatLine(StringPool.GetString(141832), string.Format(StringPool.GetString(202433), ubicacion.Attributes[StringPool.GetString(130923)].Value, ubicacion.Attributes[StringPool.GetString(201784)]?.Value, (hasAutotransporte ? StringPool.GetString(202420) : StringPool.GetString(129821)), (hasTransporteFerroviario ? StringPool.GetString(202420) : StringPool.GetString(129821))));
            // Under rail, this compares against the same pooled value that the transport-key check
            // pairs with `hasTransporteMaritimo`. When it matches, the child element must be
            // absent; in every other case it is required. The XmlNode string indexer returns the
            // first child element with that name.
            if (((hasTransporteFerroviario) && ((ubicacion.Attributes[StringPool.GetString(129445)]) != null) && (ubicacion.Attributes[StringPool.GetString(129445)].Value == StringPool.GetString(50935)))) {
                if ((((ubicacion[StringPool.GetString(203021)]) != null)))
                    messages += FormatLine(StringPool.GetString(142373), string.Format(StringPool.GetString(203066), ""));
            } else if ((((ubicacion[StringPool.GetString(203021)]) == null)))
                messages += FormatLine(StringPool.GetString(142373), string.Format(StringPool.GetString(203416), ""));
            // Runs after the presence rule, so a child element that was just reported as forbidden
            // is still validated in full.
            if ((((ubicacion[StringPool.GetString(203021)]) != null)))
                ValidateUbicacionDomicilio(ubicacion[StringPool.GetString(203021)]);
        }
    }
}
