namespace App.Validation {
    internal sealed partial class XmlRuleValidator {
        private void ValidateNode(System.Xml.XmlNode node, int level) {
            if (level > 0) {
                if ((((node.Attributes[StringPool.GetString(193323)]) == null || (string.IsNullOrEmpty(node.Attributes[StringPool.GetString(193323)].Value)))))
                    messages += FormatLine(StringPool.GetString(130960), string.Format(StringPool.GetString(193346), ""));
            }
            else if ((((node.Attributes[StringPool.GetString(193323)]) != null)))
                messages += FormatLine(StringPool.GetString(130960), string.Format(StringPool.GetString(193590), node.Attributes[StringPool.GetString(193323)].Value));
            if (((node.Attributes[StringPool.GetString(193974)]?.Value == StringPool.GetString(121803)))) {
                if ((((node.Attributes[StringPool.GetString(79425)]) == null || (string.IsNullOrEmpty(node.Attributes[StringPool.GetString(79425)].Value)))))
                    messages += FormatLine(StringPool.GetString(140337), string.Format(StringPool.GetString(194023), node.Attributes[StringPool.GetString(193974)].Value));
            }
            else if ((((((node.Attributes[StringPool.GetString(79425)]) != null)))))
                messages += FormatLine(StringPool.GetString(140337), string.Format(StringPool.GetString(194263), node.Attributes[StringPool.GetString(193974)]?.Value, node.Attributes[StringPool.GetString(79425)].Value));
            if ((((node.Attributes[StringPool.GetString(79425)]) != null))) {
                if ((((node.Attributes[StringPool.GetString(82050)]) == null) || (node.Attributes[StringPool.GetString(82050)].Value == StringPool.GetString(130227)) || (!(rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, node.Attributes[StringPool.GetString(82050)].Value)))))
                    messages += FormatLine(StringPool.GetString(194521), string.Format(StringPool.GetString(194532), ((node.Attributes[StringPool.GetString(82050)]) != null ? node.Attributes[StringPool.GetString(82050)].Value : "")));
            }
            else if ((((((node.Attributes[StringPool.GetString(82050)]) != null)))))
                messages += FormatLine(StringPool.GetString(194521), string.Format(StringPool.GetString(194930), node.Attributes[StringPool.GetString(82050)].Value));
            if ((HasHeader)) {
                if ((((node.Attributes[StringPool.GetString(131937)]) != null)))
                    messages += FormatLine(StringPool.GetString(195352), string.Format(StringPool.GetString(195363), node.Attributes[StringPool.GetString(131937)].Value));
            }
            else if ((((node.Attributes[StringPool.GetString(131937)]) == null)))
                messages += FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(195625), ""));
            if ((((node.Attributes[StringPool.GetString(131937)]) != null))) {
                if (((AllowExtra) || (IsStrict) || (SkipEmpty))) {
                    string noteText = rules.GetEstacionClaveTransporte(node.Attributes[StringPool.GetString(131937)].Value);
                    if ((string.IsNullOrEmpty(noteText)))
                        messages += FormatLine(StringPool.GetString(195881), string.Format(StringPool.GetString(195892), node.Attributes[StringPool.GetString(131937)].Value, noteText));
                    else {
                        var allowed = false;
                        if (noteText == StringPool.GetString(50935)) {
                            if ((SkipEmpty))
                                allowed = true;
                        }
                        else if (noteText == StringPool.GetString(50940)) {
                            if ((AllowExtra))
                                allowed = true;
                        }
                        else if (noteText == StringPool.GetString(71184)) {
                            if ((IsStrict))
                                allowed = true;
                        }
                        if ((!allowed))
                            messages += FormatLine(StringPool.GetString(195881), string.Format(StringPool.GetString(196278), node.Attributes[StringPool.GetString(131937)].Value, noteText));
                    }
                }
            }
            if ((((node.Attributes[StringPool.GetString(131937)]) != null))) {
                if ((((node.Attributes[StringPool.GetString(131960)]) != null))) {
                    string expected = rules.GetEstacionDescripcion(node.Attributes[StringPool.GetString(131937)].Value);
                    string actual = node.Attributes[StringPool.GetString(131960)].Value;
                    if (((((expected == StringPool.GetString(136589)) && (!(string.IsNullOrEmpty(actual)))) && ((!(actual.ToUpper() == StringPool.GetString(136589).ToUpper()))))))
                        expected = actual;
                    if (((string.IsNullOrEmpty(actual)) || (string.IsNullOrEmpty(expected)) || (actual != expected)))
                        messages += FormatLine(StringPool.GetString(132940), string.Format(StringPool.GetString(197136), actual, expected));
                    if ((rules.TryGetValue(node.Attributes[StringPool.GetString(131937)].Value, ref expected))) {
                        if ((((actual.ToUpper() == StringPool.GetString(136589).ToUpper()))))
                            messages += FormatLine(StringPool.GetString(197488), string.Format(StringPool.GetString(143354), ""));
                        else if ((((expected.ToUpper() != StringPool.GetString(136589).ToUpper()) && ((actual != expected)))))
                            messages += FormatLine(StringPool.GetString(197488), string.Format(StringPool.GetString(197499), actual, expected));
                    }
                }
                else
                    messages += FormatLine(StringPool.GetString(132940), string.Format(StringPool.GetString(196800), ""));
            }
            else if ((((node.Attributes[StringPool.GetString(131960)]) != null)))
                messages += FormatLine(StringPool.GetString(132940), string.Format(StringPool.GetString(197681), node.Attributes[StringPool.GetString(131960)].Value));
            if ((SkipEmpty)) {
                if ((((node.Attributes[StringPool.GetString(131989)]) == null) || (string.IsNullOrEmpty(node.Attributes[StringPool.GetString(131989)].Value))))
                    messages += FormatLine(StringPool.GetString(133509), string.Format(StringPool.GetString(198041), ""));
            } else if ((((node.Attributes[StringPool.GetString(131989)]) != null))) {
                messages += FormatLine(StringPool.GetString(133509), string.Format(StringPool.GetString(198491), ""));
            }
            if ((((node.Attributes[StringPool.GetString(131937)]) != null))) {
                string mappedValue = "";
                if ((rules.TryGetValue(node.Attributes[StringPool.GetString(131937)].Value, ref mappedValue))) {
                    if ((((node.Attributes[StringPool.GetString(129445)]) != null)))
                        messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(198953), node.Attributes[StringPool.GetString(131937)].Value, node.Attributes[StringPool.GetString(129445)].Value));
                } else {
                    if (((IsStrict) || (SkipEmpty) || (AllowExtra))) {
                        if ((((node.Attributes[StringPool.GetString(129445)]) == null) || (!(rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind46, node.Attributes[StringPool.GetString(129445)].Value)))))
                            messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(199669), ((node.Attributes[StringPool.GetString(129445)]) != null ? string.Format(StringPool.GetString(200305), node.Attributes[StringPool.GetString(129445)].Value) : StringPool.GetString(124474))));
                    }
                    if ((HasHeader)) {
                        if ((((node.Attributes[StringPool.GetString(129445)]) != null)))
                            messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(200318), node.Attributes[StringPool.GetString(129445)].Value));
                    }
                }
            } else if ((((node.Attributes[StringPool.GetString(129445)]) != null)))
                messages += FormatLine(StringPool.GetString(134198), string.Format(StringPool.GetString(201080), node.Attributes[StringPool.GetString(129445)].Value));
            if (((((HasHeader) || (IsStrict))))) {
                if ((((node.Attributes[StringPool.GetString(201784)]?.Value == StringPool.GetString(201811))))) {
                    if ((((node.Attributes[StringPool.GetString(130923)]) == null)))
                        messages += FormatLine(StringPool.GetString(141832), string.Format(StringPool.GetString(201826), (HasHeader ? StringPool.GetString(202420) : StringPool.GetString(129821)), (IsStrict ? StringPool.GetString(202420) : StringPool.GetString(129821)), node.Attributes[StringPool.GetString(201784)].Value));
                } else if ((((node.Attributes[StringPool.GetString(130923)]) != null)))
                    messages += FormatLine(StringPool.GetString(141832), string.Format(StringPool.GetString(202433), node.Attributes[StringPool.GetString(130923)].Value, node.Attributes[StringPool.GetString(201784)]?.Value, (HasHeader ? StringPool.GetString(202420) : StringPool.GetString(129821)), (IsStrict ? StringPool.GetString(202420) : StringPool.GetString(129821))));
            }
            else if ((((node.Attributes[StringPool.GetString(130923)]) != null)))
                messages += FormatLine(StringPool.GetString(141832), string.Format(StringPool.GetString(202433), node.Attributes[StringPool.GetString(130923)].Value, node.Attributes[StringPool.GetString(201784)]?.Value, (HasHeader ? StringPool.GetString(202420) : StringPool.GetString(129821)), (IsStrict ? StringPool.GetString(202420) : StringPool.GetString(129821))));
            if (((IsStrict) && ((node.Attributes[StringPool.GetString(129445)]) != null) && (node.Attributes[StringPool.GetString(129445)].Value == StringPool.GetString(50935)))) {
                if ((((node[StringPool.GetString(203021)]) != null)))
                    messages += FormatLine(StringPool.GetString(142373), string.Format(StringPool.GetString(203066), ""));
            } else if ((((node[StringPool.GetString(203021)]) == null)))
                messages += FormatLine(StringPool.GetString(142373), string.Format(StringPool.GetString(203416), ""));
            if ((((node[StringPool.GetString(203021)]) != null)))
                ValidateRecord(node[StringPool.GetString(203021)]);
        }
    }
}
