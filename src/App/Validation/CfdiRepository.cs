/*
 * Runs catalog and rate lookups against a MySQL database, one query per public method. Each
 * querying method takes its command text from StringPool.GetString and may fill {n} slots with
 * string.Format. It binds unnamed parameters whose array order must follow the markers in that
 * text, and it opens and disposes its own connection. Scalar checks go through ExecuteScalarQuery
 * and count a result above zero as a hit; multi-column lookups read only the first row. The
 * connection string and reference date, both set in the constructor, are the only state, so
 * methods can be called in any order.
 */
using System;
using System.Data;

namespace App.Validation
{
    /// <summary>
    /// Todas las consultas a la base de datos son hechas por éste objeto
    /// </summary>
    internal sealed class CfdiRepository
    {
        /// <summary>
        /// Connection string handed to every MySqlConnection this class opens. The constructor
        /// rejects null or empty text, so any built instance holds a non-empty value.
        /// </summary>
        private string _connectionString = "";
        /// <summary>
        /// Reference day bound as the date parameter by most queries, and every use goes through
        /// .Date, so any time of day given to the constructor is ignored. The constructor is the
        /// only one and overwrites this initializer, so no query sees the clock reading taken here.
        /// </summary>
        private DateTime _systemDate = DateTime.Now.Date;

        /// <summary>
        /// Flag written by GetComplementoType. It is Missing when there is no row, when the value
        /// is blank, or when the value splits into exactly two parts on a colon; it is Present
        /// otherwise.
        /// </summary>
        public enum FoundState
        {
            Missing,
            Present,
        }

        /// <summary>
        /// Picks which of two StringPool fragments ExistsByActiveState places into its query. Any
        /// value other than Inactive selects the first fragment.
        /// </summary>
        public enum ActiveState
        {
            Inactive,
            Active
        }

        /// <summary>
        /// Picks the fragment that ExistsRegimenFiscal and ExistsUsoCfdi put into their queries.
        /// Only Excluded selects the first fragment; every other value selects the second.
        /// </summary>
        public enum InclusionState
        {
            Excluded,
            Included
        }

        /// <summary>
        /// Output type of TryGetIvaIepsTrasladado. That method assigns only Unknown and Physical,
        /// and Moral is not assigned anywhere in this class.
        /// </summary>
        public enum PersonKind
        {
            Unknown,
            Physical,
            Moral,
        }

        /// <summary>
        /// Selector for the catalog lookups. GetCatalogTable maps Kind00 to Kind52 and Kind63 to
        /// Kind65 and throws for the rest. GetCatalogDescriptionTable maps Kind00, Kind02 to
        /// Kind21, Kind24 and Kind46 to Kind65 and throws NotSupportedException for the rest. Only
        /// kinds in both lists work with both TryValidateByDocumentKind and GetCatalogDescription.
        /// </summary>
        public enum DocumentKind
        {
            Kind00,
            Kind01,
            Kind02,
            Kind03,
            Kind04,
            Kind05,
            Kind06,
            Kind07,
            Kind08,
            Kind09,
            Kind10,
            Kind11,
            Kind12,
            Kind13,
            Kind14,
            Kind15,
            Kind16,
            Kind17,
            Kind18,
            Kind19,
            Kind20,
            Kind21,
            Kind22,
            Kind23,
            Kind24,
            Kind25,
            Kind26,
            Kind27,
            Kind28,
            Kind29,
            Kind30,
            Kind31,
            Kind32,
            Kind33,
            Kind34,
            Kind35,
            Kind36,
            Kind37,
            Kind38,
            Kind39,
            Kind40,
            Kind41,
            Kind42,
            Kind43,
            Kind44,
            Kind45,
            Kind46,
            Kind47,
            Kind48,
            Kind49,
            Kind50,
            Kind51,
            Kind52,
            Kind53,
            Kind54,
            Kind55,
            Kind56,
            Kind57,
            Kind58,
            Kind59,
            Kind60,
            Kind61,
            Kind62,
            Kind63,
            Kind64,
            Kind65,
        }

        /// <summary>
        /// Result of GetComplementoType. no_encontrado comes from the no-row branch and ninguno
        /// from the blank-value branch. The other five values come from matching the stored key
        /// against StringPool texts.
        /// </summary>
        public enum cfdiComplementos
        {
            no_encontrado,
            ninguno,
            aerolineas,
            donat,
            divisas,
            iedu,
            obrasarte
        }

        /// <summary>
        /// Stores the connection string and reference date used by every later query. No connection
        /// is opened here, so an unusable connection string only surfaces on the first query.
        /// </summary>
        public CfdiRepository(string connectionString, DateTime systemDate)
        {
            // Null or empty text fails here with a plain Exception carrying a StringPool message;
            // text made only of spaces passes this check.
            if (string.IsNullOrEmpty(connectionString))
                throw new Exception(StringPool.GetString(74297));
            this._connectionString = connectionString;
            this._systemDate = systemDate;
        }

        /// <summary>
        /// Looks up a count for the aduana, patente and ejercicio values as of the reference date.
        /// cantidad is written only when the scalar converts to a positive Int32; no row or a zero
        /// leaves it as the caller passed it and returns false. Example: a scalar of 3 sets
        /// cantidad to 3 and returns true, while a scalar of 0 returns false.
        /// </summary>
        public bool TryGetCantidadPedimento(string aduana, string patente, string ejercicio, ref int cantidad)
        {
            string cmdText =
                StringPool.GetString(
                    57460);
            // The parameters carry empty names, so they are matched to the markers in the command
            // text by position. This array order has to follow the marker order in the StringPool
            // text; reordering it would compare values against the wrong columns.
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[4]
            {
                new MySqlConnector.MySqlParameter("", (object) aduana),
                new MySqlConnector.MySqlParameter("", (object) patente),
                new MySqlConnector.MySqlParameter("", (object) ejercicio),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object result = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            // Convert.ToInt32 runs twice on the same object; the first call only decides whether
            // the value is positive.
            if (result != null && Convert.ToInt32(result) > 0)
            {
                cantidad = Convert.ToInt32(result);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts rows matching the impuesto, factor and rate value as of the reference date, and
        /// reports whether any exist. The binding order is impuesto, factor, tasaOCuota, date,
        /// which differs from the argument order, because the array follows the markers of the
        /// StringPool text.
        /// </summary>
        public bool ExistsTasaFijaRetencion(string tasaOCuota, string impuesto, string factor)
        {
            string cmdText =
               StringPool.GetString(
                    57846);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[4]
            {
                new MySqlConnector.MySqlParameter("", (object) impuesto),
                new MySqlConnector.MySqlParameter("", (object) factor),
                new MySqlConnector.MySqlParameter("", (object) tasaOCuota),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            // Any count above zero is a hit. Convert.ToInt16 throws OverflowException for a scalar
            // above 32767, so this test assumes small counts.
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Reads a minimum and maximum for an impuesto and factor as of the reference date. Only
        /// the first row is read, and a database null in either column becomes 0. With no row the
        /// method returns false and leaves minimo and maximo as passed, so the return value must be
        /// checked before using them.
        /// </summary>
        public bool TryGetRangoTasaRetencion(string impuesto, string factor, ref decimal minimo, ref decimal maximo)
        {
            bool found = false;
            string comandText = StringPool.GetString(58336);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                   new MySqlConnector.MySqlParameter("", (object) impuesto),
                    new MySqlConnector.MySqlParameter("", (object) factor),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            // Uses its own connection and data reader rather than ExecuteScalarQuery, because two
            // columns are needed. The nested using blocks dispose the reader, command and
            // connection before found is returned.
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(comandText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        // HasRows guards the single Read, so an empty result skips both
                        // assignments and found stays false.
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            minimo = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58784)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58784));
                            maximo = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58797)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58797));
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Same shape as TryGetRangoTasaRetencion, with a different StringPool query but the same
        /// two column names for minimum and maximum, so both ranges are read the same way.
        /// </summary>
        public bool TryGetRangoTasaTraslado(string impuesto, string factor, ref decimal minimo, ref decimal maximo)
        {
            bool found = false;
            string comandText = StringPool.GetString(58810);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                 new MySqlConnector.MySqlParameter("", (object) impuesto),
                    new MySqlConnector.MySqlParameter("", (object) factor),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(comandText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            // Example: a row with a null minimum and a maximum of 0.16 yields
                            // minimo 0 and maximo 0.16, and the method returns true.
                            minimo = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58784)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58784));
                            maximo = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58797)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58797));
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Twin of ExistsTasaFijaRetencion using another StringPool query. Parameters are bound in
        /// the order impuesto, factor, tasaOCuota, reference date.
        /// </summary>
        public bool ExistsTasaFijaTraslado(string tasaOCuota, string impuesto, string factor)
        {
            string cmdText =
               StringPool.GetString(
                    59256);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[4]
            {
                new MySqlConnector.MySqlParameter("", (object) impuesto),
                new MySqlConnector.MySqlParameter("", (object) factor),
                new MySqlConnector.MySqlParameter("", (object) tasaOCuota),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Counts rows for impuesto as of the reference date under one of two StringPool conditions
        /// chosen by state, and returns true for a count above zero.
        /// </summary>
        public bool ExistsByActiveState(string impuesto, ActiveState state)
        {
            // The chosen fragment fills the {0} slot of the template before any parameter is
            // bound. Any marker a fragment added would need a matching entry in the two-item array
            // below.
            string comandText = string.Format(StringPool.GetString(59744), state != ActiveState.Inactive ?
                StringPool.GetString(60072) : StringPool.GetString(60091));
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                   new MySqlConnector.MySqlParameter("", (object) impuesto),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object result = this.ExecuteScalarQuery(comandText, CommandType.Text, oParameters);
            if (result != null && Convert.ToInt16(result) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Reads two columns for a product key as of the reference date and maps each to a
        /// PersonKind. found becomes true when a row exists. It drops to false if either trimmed,
        /// upper-cased value matches none of the StringPool texts checked for its column.
        /// </summary>
        public bool TryGetIvaIepsTrasladado(string claveProdServ, ref PersonKind ivaTrasladado, ref PersonKind iepsTrasladado)
        {
            bool found = false;
            string comandText = StringPool.GetString(60108);
            string ivaValue = "";
            string iepsValue = "";
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) claveProdServ),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(comandText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            // Null columns become empty strings. Non-null values are trimmed and
                            // upper-cased before the ordinal, case-sensitive comparisons below.
                            ivaValue = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(60418)]) ? "" : oMySQLDataReader.GetString(StringPool.GetString(60418)).Trim().ToUpper();
                            iepsValue = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(60445)]) ? "" : oMySQLDataReader.GetString(StringPool.GetString(60445)).Trim().ToUpper();
                            found = true;
                        }
                    }
                }
            }
            // The two mappings run independently. When the first value matches and the second does
            // not, ivaTrasladado has already been written and yet the method returns false, so a
            // false result can come with a changed output.
            if (found)
            {
                string ivaKey = ivaValue;
                // A match on the first StringPool text gives Unknown, and a match on either of the
                // next two gives Physical. Any other value leaves ivaTrasladado untouched and
                // clears found.
                if (ivaKey == StringPool.GetString(60474))
                    ivaTrasladado = PersonKind.Unknown;
                else if (ivaKey == StringPool.GetString(60491) ||
                    ivaKey == StringPool.GetString(6))
                    ivaTrasladado = PersonKind.Physical;
                else
                    found = false;
                // The same first text gives Unknown here, but only one other text gives Physical
                // for this column, so the two columns accept different sets of values.
                string iepsKey = iepsValue;
                if (iepsKey == StringPool.GetString(60474))
                    iepsTrasladado = PersonKind.Unknown;
                else if (iepsKey == StringPool.GetString(11))
                    iepsTrasladado = PersonKind.Physical;
                else
                    found = false;
            }
            return found;
        }

        /// <summary>
        /// Reads one value for the product key as of the reference date, turns it into a
        /// cfdiComplementos and reports through foundState. The value may be a colon-separated
        /// pair; when it splits into exactly two parts, the part after the colon is the key.
        /// </summary>
        public cfdiComplementos GetComplementoType(string claveProdServ, ref FoundState foundState)
        {
            cfdiComplementos complemento = cfdiComplementos.ninguno;
            string complementoKey = "";
            string cmdText = StringPool.GetString(60496);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
             new MySqlConnector.MySqlParameter("", (object) claveProdServ),
              new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            // A null scalar means the query returned no row. This is the only path that returns
            // no_encontrado.
            if (obj == null)
            {
                foundState = FoundState.Missing;
                return cfdiComplementos.no_encontrado;
            }
            // A database null or an all-blank value is also Missing, but it returns ninguno, so
            // callers can tell it apart from the no-row case.
            if (obj is System.DBNull || string.IsNullOrEmpty(obj.ToString().Trim()))
            {
                foundState = FoundState.Missing;
                return cfdiComplementos.ninguno;
            }
            // Example: "x:y" splits into two parts, so foundState is Missing and the key is y. "x"
            // gives one part, so foundState is Present and the key is x. "x:y:z" gives three
            // parts, so it is also Present and uses x. The key is not trimmed, so surrounding
            // spaces prevent every match.
            string[] parts = Convert.ToString(obj).Split(':');
            if (parts.Length == 2)
            {
                foundState = FoundState.Missing;
                complementoKey = parts[1];
            }
            else
            {
                foundState = FoundState.Present;
                complementoKey = parts[0];
            }
            string key = complementoKey;
            if (key == StringPool.GetString(60770))
            {
                complemento = cfdiComplementos.aerolineas;
            }
            else if (key == StringPool.GetString(60791))
            {
                complemento = cfdiComplementos.obrasarte;
            }
            else if (key == StringPool.GetString(60810))
            {
                complemento = cfdiComplementos.donat;
            }
            else if (key == StringPool.GetString(60821))
            {
                complemento = cfdiComplementos.divisas;
            }
            else
            {
                // A key that matches none of the five StringPool texts throws, with the unmatched
                // key appended to the message. An unrecognised stored key therefore surfaces as an
                // exception rather than as a default value.
                if (!(key == StringPool.GetString(46067)))
                    throw new Exception(
                        StringPool.GetString(60836) + complementoKey);
                complemento = cfdiComplementos.iedu;
            }
            return complemento;
        }

        /// <summary>
        /// Counts rows for the product key with no date parameter, so the result does not depend on
        /// the reference date.
        /// </summary>
        public bool IsClaveProdServEstimuloFrontera(string claveProdServ)
        {
            string cmdText =
                StringPool.GetString(
                    60895);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) claveProdServ)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Same check as IsClaveProdServEstimuloFrontera, applied to a postal code and also bound
        /// without the reference date.
        /// </summary>
        public bool IsCodigoPostalEstimuloFrontera(string codigoPostal)
        {
            string cmdText =
                StringPool.GetString(
                    61063);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) codigoPostal)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns an amount for the document type as of the reference date and reports two more
        /// values through ns and nds. All three start at 0. With no row the method returns 0 and
        /// both outputs are 0, which is indistinguishable from stored zeros.
        /// </summary>
        public decimal GetValorMaximoTipoDeComprobante(string tipoDeComprobante, ref decimal ns, ref decimal nds)
        {
            decimal valorMaximo = new Decimal(0);
            // The outputs are reset before querying, unlike in the TryGet methods, so caller
            // values never survive this call.
            ns = new Decimal(0);
            nds = new Decimal(0);
            string cmdText =
                StringPool.GetString(
                    61231);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
               new MySqlConnector.MySqlParameter("", (object) tipoDeComprobante),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(cmdText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            valorMaximo = oMySQLDataReader.GetDecimal(StringPool.GetString(61535));
                            ns = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(61558)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(61558));
                            nds = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(61563)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(61563));
                        }
                    }
                }
            }
            return valorMaximo;
        }

        /// <summary>
        /// Returns the stored exchange value for the currency as of the reference date and derives
        /// a band around it from a stored percentage. With no row, the return value and both limits
        /// are 0.
        /// </summary>
        public decimal GetTipoCambioLimites(string moneda, ref decimal limiteSuperior, ref decimal limiteInferior)
        {
            limiteInferior = new Decimal(0);
            limiteSuperior = new Decimal(0);
            Decimal tipoCambio = new Decimal(0);
            Decimal porcentajeVariacion = new Decimal(0);
            int rowsRead = 0;
            string comandText = StringPool.GetString(61570);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                  new MySqlConnector.MySqlParameter("", (object) moneda),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(comandText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            tipoCambio = oMySQLDataReader.GetDecimal(StringPool.GetString(62084));
                            porcentajeVariacion = oMySQLDataReader.GetDecimal(StringPool.GetString(62105));
                            rowsRead = 1;
                        }
                    }
                }
            }
            // rowsRead is a flag set to 1 only when the row was read. The limits are computed only
            // then, so otherwise they keep the zeros assigned at the start.
            if (rowsRead != 0)
            {
                // Example: a value of 20 with a variation of 35 gives an upper limit of 20 × 1.35
                // = 27 and a lower limit of 20 × 0.65 = 13.
                limiteSuperior = tipoCambio * (porcentajeVariacion / new Decimal(100) + new Decimal(1));
                limiteInferior = tipoCambio * (new Decimal(1) - porcentajeVariacion / new Decimal(100));
                // A variation above 100 would make the lower limit negative, for example 20 × (1 −
                // 1.5) = −10, so it is clamped to 0. The upper limit has no cap.
                if (limiteInferior < new Decimal(0))
                    limiteInferior = new Decimal(0);
            }
            return tipoCambio;
        }

        /// <summary>
        /// Counts rows for the currency against the caller's fecha. Unlike most methods here, it
        /// binds that DateTime as given, time part included, instead of the reference date.
        /// </summary>
        public bool ExistsBetweenDates(string moneda, System.DateTime fecha)
        {
            string cmdText =
                StringPool.GetString(
                    62132);
            // fecha is bound twice, once for each of two consecutive markers in the StringPool
            // text, after moneda.
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) moneda),
                new MySqlConnector.MySqlParameter("", (object) fecha),
                new MySqlConnector.MySqlParameter("", (object) fecha)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Counts rows for the currency and decimales value as of the reference date. The binding
        /// order is moneda then decimales, the reverse of the argument order.
        /// </summary>
        public bool ExistsMonedaDecimales(string decimales, string moneda)
        {
            string cmdText =
                StringPool.GetString(
                    62350);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) moneda),
                new MySqlConnector.MySqlParameter("", (object) decimales),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Converts the scalar for the currency, as of the reference date, to Int16. It returns -1
        /// when no row comes back, so a stored 0 and a missing currency remain distinguishable.
        /// </summary>
        public short GetMonedaDecimales(string moneda)
        {
            string cmdText =
                StringPool.GetString(
                    62706);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) moneda),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj == null)
                return (short)-1;
            return Convert.ToInt16(obj);
        }

        /// <summary>
        /// Loads two pattern strings for the payment form as of the reference date and returns them
        /// through the ref arguments. A column that is empty, or that equals either of two
        /// StringPool texts, becomes null, so callers see null rather than those texts. With no
        /// row, both outputs are set to null.
        /// </summary>
        public void LoadPatronesCuenta(string formaPago, ref string patronCuentaOrdenante, ref string patronCuentaBeneficiaria)
        {
            string ordenantePattern = (string)null;
            string beneficiariaPattern = (string)null;
            string cmdText =
                StringPool.GetString(
                    62944);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) formaPago),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(cmdText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            if (string.IsNullOrEmpty(oMySQLDataReader.GetString(StringPool.GetString(
                                63276))))
                            {
                                ordenantePattern = (string)null;
                            }
                            else
                            {
                                // The column is fetched by name several times; each read returns
                                // the same value for the current row.
                                if (oMySQLDataReader.GetString(StringPool.GetString(
                                    63276)).Equals(
                                    StringPool.GetString(1)) ||
                                    oMySQLDataReader.GetString(StringPool.GetString(
                                        63276)).Equals(
                                        StringPool.GetString(
                                            63319)))
                                    ordenantePattern = (string)null;
                                else
                                    ordenantePattern = oMySQLDataReader.GetString(StringPool.GetString(
                                        63276));
                            }
                            if (string.IsNullOrEmpty(oMySQLDataReader.GetString(StringPool.GetString(
                                63336))))
                            {
                                beneficiariaPattern = (string)null;
                            }
                            else
                            {
                                if (oMySQLDataReader.GetString(StringPool.GetString(
                                    63336)).Equals(
                                    StringPool.GetString(1)) ||
                                    oMySQLDataReader.GetString(StringPool.GetString(
                                        63336)).Equals(
                                        StringPool.GetString(
                                            63319)))
                                    beneficiariaPattern = (string)null;
                                else
                                    beneficiariaPattern = oMySQLDataReader.GetString(StringPool.GetString(
                                        63336));
                            }
                        }
                    }
                }
            }
            // Both ref arguments are assigned after the connection closes, on every path that does
            // not throw, so earlier caller values are replaced.
            patronCuentaBeneficiaria = beneficiariaPattern;
            patronCuentaOrdenante = ordenantePattern;
        }

        /// <summary>
        /// Checks whether value exists in the catalog chosen by documentKind. GetCatalogTable
        /// supplies the table, the key column and whether a date filter applies. Those names go
        /// into the template, and value is bound by position, followed by the reference date when
        /// the filter applies.
        /// </summary>
        public bool TryValidateByDocumentKind(DocumentKind documentKind, string value)
        {
            string keyColumn = "";
            bool requiresDate = false;
            string table = this.GetCatalogTable(documentKind, ref keyColumn, ref requiresDate);
            // The slots are {0} for the table, {1} for the key column, and {2} for the date
            // fragment or an empty string. SQL parameters cannot stand for table or column names,
            // which is why those names go in through string.Format.
            string cmdText = string.Format(StringPool.GetString(
                63385), table, keyColumn, (requiresDate ?
                StringPool.GetString(63527) :
                ""));
            MySqlConnector.MySqlParameter[] sqlParameters;
            // The parameter count follows requiresDate: two entries when the date fragment was
            // added and one when it was not, so the array grows with the fragment.
            if (requiresDate)
            {
                MySqlConnector.MySqlParameter[] parameters = new MySqlConnector.MySqlParameter[2]
                      {
                        new MySqlConnector.MySqlParameter("", (object) value),
                        new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
                      };
                sqlParameters = parameters;
            }
            else
            {
                MySqlConnector.MySqlParameter[] parameters = new MySqlConnector.MySqlParameter[1]
                      {
                        new MySqlConnector.MySqlParameter("", (object) value)
                      };
                sqlParameters = parameters;
            }
            object result = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (result != null && Convert.ToInt16(result) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the description stored for value in the catalog chosen by documentKind. It
        /// returns an empty string when there is no row, when the column is null, or when the text
        /// is empty. No date filter is applied here, even for catalogs that
        /// TryValidateByDocumentKind filters by date.
        /// </summary>
        public string GetCatalogDescription(DocumentKind documentKind, string value)
        {
            string description = "";
            string keyColumn = "";
            string descriptionColumn = "";
            string table = this.GetCatalogDescriptionTable(documentKind, ref descriptionColumn, ref keyColumn);
            // The slots are {0} for the description column, {1} for the table and {2} for the key
            // column; only value is bound.
            string cmdText = string.Format(StringPool.GetString(
                63602), descriptionColumn, table, keyColumn);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[1]
              {
                 new MySqlConnector.MySqlParameter("", (object) value)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            if (obj != null && !(obj is System.DBNull) && !string.IsNullOrEmpty(obj.ToString()))
                description = obj.ToString();
            return description;
        }

        /// <summary>
        /// Counts rows for estado without a date parameter and returns true for a count above zero.
        /// </summary>
        public bool ExistsEstadoMexico(string estado)
        {
            string cmdText =
                StringPool.GetString(
                    63671);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) estado)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Counts rows of c_FraccionArancelaria whose FraccionArancel equals the code and whose Ini
        /// to Fin range contains the given day. BETWEEN is inclusive at both ends, so a fecha equal
        /// to Ini or Fin still matches. This check uses the caller's date, not the reference date.
        /// </summary>
        public bool IsValidOn(string fraccionArancelaria, DateTime fecha)
        {
            // The two markers are filled in array order: the code first, then the date with its
            // time of day stripped.
            string cmdText = "SELECT COUNT(*) FROM c_FraccionArancelaria WHERE FraccionArancel = ? AND ? BETWEEN Ini AND Fin";
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) fraccionArancelaria),
                new MySqlConnector.MySqlParameter("", (object) fecha.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            return obj != null && Convert.ToInt16(obj) > (short)0;
        }

        /// <summary>
        /// Counts rows where the code has the given UMT value. The array lists fraccionArancelaria
        /// before unidadAduana, the reverse of the argument order, because the markers appear in
        /// that order in the query text.
        /// </summary>
        public bool IsAllowedFor(string unidadAduana, string fraccionArancelaria)
        {
            string cmdText = "SELECT COUNT(*) FROM c_FraccionArancelaria WHERE FraccionArancel = ? AND UMT = ?";
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) fraccionArancelaria),
                new MySqlConnector.MySqlParameter("", (object) unidadAduana)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            return obj != null && Convert.ToInt16(obj) > (short)0;
        }

        /// <summary>
        /// Fetches the pattern stored for the country as of the reference date and tests
        /// numRegIdTrib against it. pattern receives the raw stored text, or an empty string when
        /// none is stored. With no pattern the method returns true, so a country without one
        /// accepts any value.
        /// </summary>
        public bool MatchesFormatoRegIdTrib(string numRegIdTrib, string pais, ref string pattern)
        {
            string expression = "";
            string cmdText =
                StringPool.GetString(
                    63801);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) pais),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            // No row, a database null and an all-blank value all fall to the empty expression; a
            // usable value is kept untrimmed.
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && !string.IsNullOrEmpty(obj.ToString().Trim()))
                expression = obj.ToString();
            else
                expression = "";
            pattern = expression;
            if (expression == "")
                return true;
            // The stored expression is wrapped through {0} of a StringPool template before
            // matching. Regex.IsMatch throws ArgumentException if the resulting pattern is
            // invalid, and ArgumentNullException if numRegIdTrib is null.
            return System.Text.RegularExpressions.Regex.IsMatch(numRegIdTrib, string.Format(
                StringPool.GetString(
                    64177), expression));
        }

        /// <summary>
        /// Accepts every input without touching the database; both arguments are ignored.
        /// </summary>
        public bool AlwaysValid(string numRegIdTrib, string pais)
        {
            return true;
        }

        /// <summary>
        /// Counts rows for the country as of the reference date and returns true for a count above
        /// zero.
        /// </summary>
        public bool IsPaisUnionEuropea(string pais)
        {
            string cmdText =
                StringPool.GetString(
                    64188);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) pais),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Counts rows for the estado and pais pair with no date parameter.
        /// </summary>
        public bool ExistsEstadoDePais(string estado, string pais)
        {
            string cmdText =
                StringPool.GetString(
                    64506);
            // pais is bound twice, for two markers, before estado, and the array has to keep that
            // order.
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) pais),
                new MySqlConnector.MySqlParameter("", (object) pais),
                new MySqlConnector.MySqlParameter("", (object) estado)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Same flow as MatchesFormatoRegIdTrib, applied to postal codes. A missing or blank stored
        /// expression returns true with expresionRegular set to "". Otherwise the code is matched
        /// against the expression wrapped by the same StringPool template.
        /// </summary>
        public bool MatchesFormatoCodigoPostal(string codigoPostal, string pais, ref string expresionRegular)
        {
            string expression = "";
            string cmdText =
                StringPool.GetString(
                    64834);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) pais),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                expression = obj.ToString();
            else
                expression = "";
            expresionRegular = expression;
            if (expression == "")
                return true;
            return System.Text.RegularExpressions.Regex.IsMatch(codigoPostal, string.Format(
                StringPool.GetString(
                    64177), expression));
        }

        /// <summary>
        /// Counts rows for the municipio and estado pair with no date parameter; a null scalar
        /// gives false.
        /// </summary>
        public bool ExistsMunicipio(string municipio, string estado)
        {
            string cmdText =
                StringPool.GetString(
                    65056);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) municipio),
                new MySqlConnector.MySqlParameter("", (object) estado)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        /// <summary>
        /// Same check as ExistsMunicipio for a localidad and estado pair, also without the
        /// reference date.
        /// </summary>
        public bool ExistsLocalidad(string localidad, string estado)
        {
            string cmdText =
                StringPool.GetString(
                    65194);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) localidad),
                new MySqlConnector.MySqlParameter("", (object) estado)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Counts rows for colonia together with the postal code, without a date parameter.
        /// </summary>
        public bool ExistsColonia(string colonia, string codigoPostal)
        {
            string cmdText =
                StringPool.GetString(
                    65332);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) colonia),
                new MySqlConnector.MySqlParameter("", (object) codigoPostal)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Starts from a base query and appends one StringPool fragment for each of municipio and
        /// localidad that is non-empty, then chooses which parameters to bind.
        /// </summary>
        public bool ExistsCodigoPostal(string codigoPostal, string estado, string municipio, string localidad)
        {
            string cmdText =
                StringPool.GetString(
                    65482);
            if (!string.IsNullOrEmpty(municipio))
                cmdText += StringPool.GetString(
                    65640);
            if (!string.IsNullOrEmpty(localidad))
                cmdText += StringPool.GetString(65677);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[4]
              {
                 new MySqlConnector.MySqlParameter("", (object) codigoPostal),
                    new MySqlConnector.MySqlParameter("", (object) estado),
                    new MySqlConnector.MySqlParameter("", (object) municipio),
                    new MySqlConnector.MySqlParameter("", (object) localidad)
              };
            // When municipio is empty its parameter is left out, so the postal code, estado and
            // localidad are bound in that order; otherwise all four are bound. Example: municipio
            // "" with localidad "L" appends only the localidad fragment and binds three values.
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, string.IsNullOrEmpty(municipio) ? new[] { oParameters[0], oParameters[1], oParameters[3] } : oParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Counts rows for the regimenFiscal value as of the reference date, under the condition
        /// chosen by inclusion.
        /// </summary>
        public bool ExistsRegimenFiscal(string regimenFiscal, InclusionState inclusion)
        {
            // Excluded picks the first StringPool fragment and any other value picks the second;
            // the fragment fills {0} before binding.
            string cmdText = string.Format(StringPool.GetString(65714), inclusion == InclusionState.Excluded ?
                StringPool.GetString(66069) : StringPool.GetString(66058));
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) regimenFiscal),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Same flow as ExistsRegimenFiscal for a usoCfdi value, with its own template and
        /// fragments.
        /// </summary>
        public bool ExistsUsoCfdi(string usoCfdi, InclusionState inclusion)
        {
            string cmdText = string.Format(StringPool.GetString(66082), inclusion == InclusionState.Excluded ?
                StringPool.GetString(66461) : StringPool.GetString(66458));
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) usoCfdi),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Maps a DocumentKind to the table name and key column used by TryValidateByDocumentKind,
        /// and says whether that catalog is filtered by the reference date. Kinds present in both
        /// switches use the same StringPool ids in GetCatalogDescriptionTable, so changing one
        /// kind's table or key means changing it in both places.
        /// </summary>
        private string GetCatalogTable(DocumentKind documentKind, ref string keyColumn, ref bool requiresDate)
        {
            string table = "";
            keyColumn = "";
            // requiresDate starts as true and keyColumn as empty; each mapped case then sets both
            // explicitly.
            requiresDate = true;

            // Kinds with requiresDate false get no date fragment and bind a single parameter:
            // Kind00, Kind02, Kind03, Kind06, Kind08, Kind09, Kind12, Kind13 and Kind27.
            switch (documentKind)
            {
                case DocumentKind.Kind00:
                    table = StringPool.GetString(66464);
                    keyColumn = StringPool.GetString(66497);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind01:
                    table = StringPool.GetString(66526);
                    keyColumn = StringPool.GetString(66563);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind02:
                    table = StringPool.GetString(66588);
                    keyColumn = StringPool.GetString(66615);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind03:
                    table = StringPool.GetString(66630);
                    keyColumn = StringPool.GetString(66647);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind04:
                    table = StringPool.GetString(66660);
                    keyColumn = StringPool.GetString(66711);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind05:
                    table = StringPool.GetString(66744);
                    keyColumn = StringPool.GetString(66765);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind06:
                    table = StringPool.GetString(66782);
                    keyColumn = StringPool.GetString(66805);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind07:
                    table = StringPool.GetString(66824);
                    keyColumn = StringPool.GetString(66841);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind08:
                    table = StringPool.GetString(66854);
                    keyColumn = StringPool.GetString(66895);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind09:
                    table = StringPool.GetString(66924);
                    keyColumn = StringPool.GetString(66947);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind10:
                    table = StringPool.GetString(66966);
                    keyColumn = StringPool.GetString(66979);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind11:
                    table = StringPool.GetString(66988);
                    keyColumn = StringPool.GetString(67027);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind12:
                    table = StringPool.GetString(67042);
                    keyColumn = StringPool.GetString(67081);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind13:
                    table = StringPool.GetString(67108);
                    keyColumn = StringPool.GetString(67145);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind14:
                    table = StringPool.GetString(67158);
                    keyColumn = StringPool.GetString(67181);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind15:
                    table = StringPool.GetString(67204);
                    keyColumn = StringPool.GetString(67243);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind16:
                    // One StringPool text supplies both the table and its key column for this
                    // kind.
                    table = StringPool.GetString(67282);
                    keyColumn = StringPool.GetString(67282);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind17:
                    table = StringPool.GetString(67307);
                    keyColumn = StringPool.GetString(67336);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind18:
                    table = StringPool.GetString(67365);
                    keyColumn = StringPool.GetString(67384);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind19:
                    table = StringPool.GetString(67403);
                    keyColumn = StringPool.GetString(67434);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind20:
                    table = StringPool.GetString(67465);
                    keyColumn = StringPool.GetString(67492);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind21:
                    table = StringPool.GetString(67519);
                    keyColumn = StringPool.GetString(67540);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind22:
                    table = StringPool.GetString(67561);
                    keyColumn = StringPool.GetString(67586);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind23:
                    table = StringPool.GetString(67611);
                    // The key column for this kind reuses the StringPool text that the TryGetRango
                    // methods read as their maximum column.
                    keyColumn = StringPool.GetString(58797);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind24:
                    table = StringPool.GetString(67636);
                    keyColumn = StringPool.GetString(67653);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind25:
                    table = StringPool.GetString(67666);
                    keyColumn = StringPool.GetString(67699);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind26:
                    table = StringPool.GetString(67732);
                    keyColumn = StringPool.GetString(67757);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind27:
                    table = StringPool.GetString(67782);
                    keyColumn = StringPool.GetString(67813);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind28:
                    table = StringPool.GetString(67844);
                    keyColumn = StringPool.GetString(67873);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind29:
                    table = StringPool.GetString(67902);
                    keyColumn = StringPool.GetString(67929);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind30:
                    table = StringPool.GetString(67952);
                    keyColumn = StringPool.GetString(67979);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind31:
                    table = StringPool.GetString(68006);
                    keyColumn = StringPool.GetString(68035);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind32:
                    table = StringPool.GetString(68064);
                    keyColumn = StringPool.GetString(68101);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind33:
                    table = StringPool.GetString(68138);
                    keyColumn = StringPool.GetString(68153);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind34:
                    table = StringPool.GetString(68168);
                    keyColumn = StringPool.GetString(68201);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind35:
                    table = StringPool.GetString(68234);
                    keyColumn = StringPool.GetString(68257);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind36:
                    table = StringPool.GetString(68280);
                    keyColumn = StringPool.GetString(68311);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind37:
                    table = StringPool.GetString(68342);
                    keyColumn = StringPool.GetString(68371);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind38:
                    table = StringPool.GetString(68400);
                    keyColumn = StringPool.GetString(68435);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind39:
                    table = StringPool.GetString(68470);
                    keyColumn = StringPool.GetString(68503);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind40:
                    table = StringPool.GetString(68528);
                    keyColumn = StringPool.GetString(68551);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind41:
                    table = StringPool.GetString(68578);
                    keyColumn = StringPool.GetString(68619);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind42:
                    table = StringPool.GetString(68648);
                    keyColumn = StringPool.GetString(68691);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind43:
                    table = StringPool.GetString(68722);
                    keyColumn = StringPool.GetString(68759);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind44:
                    table = StringPool.GetString(68784);
                    keyColumn = StringPool.GetString(68823);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind45:
                    table = StringPool.GetString(68850);
                    keyColumn = StringPool.GetString(68907);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind46:
                    table = StringPool.GetString(68954);
                    keyColumn = StringPool.GetString(68989);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind47:
                    table = StringPool.GetString(69004);
                    keyColumn = StringPool.GetString(69035);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind48:
                    table = StringPool.GetString(69074);
                    keyColumn = StringPool.GetString(69115);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind49:
                    table = StringPool.GetString(69138);
                    keyColumn = StringPool.GetString(69183);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind50:
                    table = StringPool.GetString(69206);
                    keyColumn = StringPool.GetString(69243);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind51:
                    table = StringPool.GetString(69274);
                    keyColumn = StringPool.GetString(69315);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind52:
                    table = StringPool.GetString(69342);
                    keyColumn = StringPool.GetString(69377);
                    requiresDate = true;
                    break;
                // Kind63 to Kind65 share one key column text while pointing at three different
                // tables.
                case DocumentKind.Kind63:
                    table = StringPool.GetString(69410);
                    keyColumn = StringPool.GetString(69447);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind64:
                    table = StringPool.GetString(69458);
                    keyColumn = StringPool.GetString(69447);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind65:
                    table = StringPool.GetString(69501);
                    keyColumn = StringPool.GetString(69447);
                    requiresDate = true;
                    break;
                // Kind53 to Kind62 fall into the default branch, so asking
                // TryValidateByDocumentKind about them throws ArgumentOutOfRangeException before
                // any query runs, even though GetCatalogDescriptionTable maps them.
                case DocumentKind.Kind53:
                case DocumentKind.Kind54:
                case DocumentKind.Kind55:
                case DocumentKind.Kind56:
                case DocumentKind.Kind57:
                case DocumentKind.Kind58:
                case DocumentKind.Kind59:
                case DocumentKind.Kind60:
                case DocumentKind.Kind61:
                case DocumentKind.Kind62:
                default:
                    throw new ArgumentOutOfRangeException(StringPool.GetString(69542));
            }
            return table;
        }

        /// <summary>
        /// Maps a DocumentKind to the table, description column and key column used by
        /// GetCatalogDescription. Most catalogs use one of two description column texts; Kind02,
        /// Kind20, Kind48, Kind59 and Kind61 each use their own.
        /// </summary>
        private string GetCatalogDescriptionTable(DocumentKind documentKind, ref string descriptionColumn, ref string keyColumn)
        {
            string table = "";
            descriptionColumn = "";
            keyColumn = "";

            switch (documentKind)
            {
                case DocumentKind.Kind00:
                    table = StringPool.GetString(66464);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66497);
                    break;
                case DocumentKind.Kind02:
                    table = StringPool.GetString(66588);
                    descriptionColumn = StringPool.GetString(69616);
                    keyColumn = StringPool.GetString(66615);
                    break;
                case DocumentKind.Kind03:
                    table = StringPool.GetString(66630);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66647);
                    break;
                case DocumentKind.Kind04:
                    table = StringPool.GetString(66660);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66711);
                    break;
                case DocumentKind.Kind05:
                    table = StringPool.GetString(66744);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66765);
                    break;
                case DocumentKind.Kind06:
                    table = StringPool.GetString(66782);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66805);
                    break;
                case DocumentKind.Kind07:
                    table = StringPool.GetString(66824);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66841);
                    break;
                case DocumentKind.Kind08:
                    table = StringPool.GetString(66854);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66895);
                    break;
                case DocumentKind.Kind09:
                    table = StringPool.GetString(66924);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66947);
                    break;
                case DocumentKind.Kind10:
                    table = StringPool.GetString(66966);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(66979);
                    break;
                case DocumentKind.Kind11:
                    table = StringPool.GetString(66988);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67027);
                    break;
                case DocumentKind.Kind12:
                    table = StringPool.GetString(67042);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67081);
                    break;
                case DocumentKind.Kind13:
                    table = StringPool.GetString(67108);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67145);
                    break;
                case DocumentKind.Kind14:
                    table = StringPool.GetString(67158);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67181);
                    break;
                case DocumentKind.Kind15:
                    table = StringPool.GetString(67204);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67243);
                    break;
                case DocumentKind.Kind16:
                    table = StringPool.GetString(67282);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67282);
                    break;
                case DocumentKind.Kind17:
                    table = StringPool.GetString(67307);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67336);
                    break;
                case DocumentKind.Kind18:
                    table = StringPool.GetString(67365);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67384);
                    break;
                case DocumentKind.Kind19:
                    table = StringPool.GetString(67403);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67434);
                    break;
                case DocumentKind.Kind20:
                    table = StringPool.GetString(67465);
                    descriptionColumn = StringPool.GetString(69641);
                    keyColumn = StringPool.GetString(67492);
                    break;
                case DocumentKind.Kind21:
                    table = StringPool.GetString(67519);
                    descriptionColumn = StringPool.GetString(69593);
                    keyColumn = StringPool.GetString(67540);
                    break;
                case DocumentKind.Kind24:
                    table = StringPool.GetString(67636);
                    descriptionColumn = StringPool.GetString(69654);
                    keyColumn = StringPool.GetString(67653);
                    break;
                case DocumentKind.Kind46:
                    table = StringPool.GetString(68954);
                    keyColumn = StringPool.GetString(68989);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind47:
                    table = StringPool.GetString(69004);
                    keyColumn = StringPool.GetString(69035);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind48:
                    table = StringPool.GetString(69074);
                    keyColumn = StringPool.GetString(69115);
                    descriptionColumn = StringPool.GetString(69677);
                    break;
                case DocumentKind.Kind49:
                    table = StringPool.GetString(69138);
                    keyColumn = StringPool.GetString(69183);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind50:
                    table = StringPool.GetString(69206);
                    keyColumn = StringPool.GetString(69243);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind51:
                    table = StringPool.GetString(69274);
                    keyColumn = StringPool.GetString(69315);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind52:
                    table = StringPool.GetString(69342);
                    keyColumn = StringPool.GetString(69377);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                // Kind53 to Kind62 appear only in this switch, so they support descriptions but
                // not existence checks.
                case DocumentKind.Kind53:
                    table = StringPool.GetString(69690);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind54:
                    table = StringPool.GetString(69723);
                    keyColumn = StringPool.GetString(69774);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind55:
                    table = StringPool.GetString(69809);
                    keyColumn = StringPool.GetString(69840);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind56:
                    table = StringPool.GetString(69875);
                    keyColumn = StringPool.GetString(69914);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind57:
                    table = StringPool.GetString(69947);
                    keyColumn = StringPool.GetString(69986);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind58:
                    table = StringPool.GetString(70015);
                    keyColumn = StringPool.GetString(70062);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind59:
                    table = StringPool.GetString(70091);
                    keyColumn = StringPool.GetString(69035);
                    descriptionColumn = StringPool.GetString(70144);
                    break;
                case DocumentKind.Kind60:
                    table = StringPool.GetString(70163);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind61:
                    table = StringPool.GetString(70202);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(70231);
                    break;
                case DocumentKind.Kind62:
                    table = StringPool.GetString(70250);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind63:
                    table = StringPool.GetString(69410);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind64:
                    table = StringPool.GetString(69458);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind65:
                    table = StringPool.GetString(69501);
                    keyColumn = StringPool.GetString(69447);
                    descriptionColumn = StringPool.GetString(69654);
                    break;
                // Kind01, Kind22, Kind23 and Kind25 to Kind45 have no entry here and throw
                // NotSupportedException, although TryValidateByDocumentKind accepts them.
                default:
                    throw new NotSupportedException();
            }
            return table;
        }

        /// <summary>
        /// Runs a command on a fresh connection and returns ExecuteScalar's result. That is the
        /// first column of the first row, null when no row comes back, or DBNull.Value when that
        /// column is null. Callers depend on this split; GetComplementoType, for example, returns
        /// no_encontrado only for null.
        /// </summary>
        private object ExecuteScalarQuery(string cmdText, CommandType cmdType, MySqlConnector.MySqlParameter[] cmdParms)
        {
            object result = null;
            using (MySqlConnector.MySqlConnection conn = new MySqlConnector.MySqlConnection(_connectionString))
            {
                using (MySqlConnector.MySqlCommand cmd = new MySqlConnector.MySqlCommand(cmdText, conn))
                {
                    cmd.CommandType = cmdType;
                    // A null array adds no parameters, which suits a command without markers.
                    if (cmdParms != null)
                    {
                        cmd.Parameters.AddRange(cmdParms);
                    }

                    // The connection opens after the parameters are attached, and the using block
                    // closes it even when the command throws.
                    conn.Open();
                    try
                    {
                        result = cmd.ExecuteScalar();
                    }
                    catch (Exception)
                    {
                        // The catch rethrows with the original stack trace, so callers receive the
                        // driver's exception unchanged.
                        throw;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one rate for the amount, the year, dias and tipoDeServ as of the reference date.
        /// dias and tipoDeServ are written into the StringPool template through {0} and {1}.
        /// ejercicio, the reference date and monto are bound by position in that order. rate is
        /// written only when a row exists, and a null column gives 0.
        /// </summary>
        public bool TryGetRate(decimal monto, int ejercicio,
            int dias, string tipoDeServ, ref decimal rate)
        {
            bool found = false;
            string cmdText = string.Format(StringPool.GetString(70281), dias, tipoDeServ);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                         new MySqlConnector.MySqlParameter("", (object) ejercicio),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date),
                    new MySqlConnector.MySqlParameter("", (object) monto)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(cmdText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            rate = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(71177)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                71177));
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Maps periodicidad to one of four StringPool fragments and writes that fragment and
        /// tipoDeServ into the template. It then reads one rate for the year and amount as of the
        /// reference date. An unrecognised periodicidad throws before any connection is opened, and
        /// tasa is left untouched when no row comes back.
        /// </summary>
        public bool TryGetTasaIsrPorPeriodicidad(decimal monto, string periodicidad,
            int ejercicio, string tipoDeServ, ref decimal tasa)
        {
            bool found = false;
            string periodo = "";
            string key = periodicidad;
            string cmdText;
            if (key == StringPool.GetString(50930))
            {
                periodo = StringPool.GetString(71189);
            }
            else if (key == StringPool.GetString(50935))
            {
                periodo = StringPool.GetString(71228);
            }
            else if (key == StringPool.GetString(50940))
            {
                periodo = StringPool.GetString(71267);
            }
            else if (key == StringPool.GetString(71184))
            {
                periodo = StringPool.GetString(71312);
            }
            else
            {
                // The ArgumentOutOfRangeException(string, string) overload takes the parameter
                // name first and the message second, so the rejected periodicidad becomes the
                // message.
                throw new ArgumentOutOfRangeException(StringPool.GetString(
                    71353), periodicidad);
            }
            cmdText = string.Format(StringPool.GetString(71378), periodo, tipoDeServ);
            // The binding order here is ejercicio, monto, reference date, unlike TryGetRate, which
            // binds the date before the amount; each array follows its own template.
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                        new MySqlConnector.MySqlParameter("", (object) ejercicio),
                    new MySqlConnector.MySqlParameter("", (object) monto),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(cmdText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            tasa = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(71177)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                71177));
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Reads two rates for the amount, year and periodicidad as of the reference date. It
        /// accepts only the first two periodicidad texts that TryGetTasaIsrPorPeriodicidad accepts,
        /// with the same fragments, and any other value throws. Both outputs are reset to 0 first,
        /// so with no row they stay 0 and the method returns false.
        /// </summary>
        public bool TryGetTasasIsrIva(decimal monto, string periodicidad,
            int ejercicio, ref decimal tasaIsr, ref decimal tasaIva)
        {
            bool found = false;
            tasaIsr = new Decimal(0);
            tasaIva = new Decimal(0);
            string periodo = "";
            string cmdText = "";
            string key = periodicidad;
            if (key == StringPool.GetString(50930))
            {
                periodo = StringPool.GetString(71189);
            }
            else
            {
                if (!(key == StringPool.GetString(50935)))
                    throw new ArgumentOutOfRangeException(
                        StringPool.GetString(
                            71353), periodicidad);
                periodo = StringPool.GetString(
                    71228);
            }
            cmdText = string.Format(StringPool.GetString(
                71894), periodo);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                      new MySqlConnector.MySqlParameter("", (object) ejercicio),
                    new MySqlConnector.MySqlParameter("", (object) monto),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(cmdText, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            // The first column name is the same one the other rate lookups read. A
                            // null in either column gives 0 for that output.
                            tasaIsr = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(
                                71177)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                71177));
                            tasaIva = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(
                                72126)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                72126));
                            found = true;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Counts rows for tipoDeServ as of the reference date and returns true for a count above
        /// zero.
        /// </summary>
        public bool HasSubTipoServ(string tipoDeServ)
        {
            string cmdText =
                StringPool.GetString(
                    72133);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) tipoDeServ),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Counts rows for the tipoDeServ and subTipoServ pair as of the reference date.
        /// </summary>
        public bool ExistsSubTipoServ(string tipoDeServ, string subTipoServ)
        {
            string cmdText =
                StringPool.GetString(
                    72335);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) tipoDeServ),
                new MySqlConnector.MySqlParameter("", (object) subTipoServ),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        /// <summary>
        /// Looks up a value for estacion as of the reference date. It writes the value to
        /// designadorIata and returns true only when the value is non-blank; otherwise
        /// designadorIata is left as passed and the method returns false.
        /// </summary>
        internal bool TryGetValue(string estacion, ref string designadorIata)
        {
            string cmdText =
                StringPool.GetString(
                    72605);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) estacion),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            // The blank test trims the value, but the text assigned keeps its original spacing.
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
            {
                designadorIata = obj.ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the text stored for estacion as of the reference date, or an empty string for no
        /// row, a database null or an all-blank value.
        /// </summary>
        internal string GetEstacionDescripcion(string estacion)
        {
            string cmdText =
                StringPool.GetString(
                    72907);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) estacion),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        /// <summary>
        /// Same pattern as GetEstacionDescripcion, keyed by claveProdServ. The returned text is
        /// only tested after trimming, not trimmed itself.
        /// </summary>
        internal string GetMaterialPeligroso(string claveProdServ)
        {
            string cmdText =
                StringPool.GetString(
                    73141);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) claveProdServ),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        /// <summary>
        /// Same pattern, keyed by configVehicular as of the reference date, with an empty string
        /// for any missing or blank result.
        /// </summary>
        internal string GetRemolque(string configVehicular)
        {
            string cmdText =
                StringPool.GetString(
                    73385);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) configVehicular),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        /// <summary>
        /// Same pattern, keyed by tipoDeServicio as of the reference date.
        /// </summary>
        internal string GetTipoDeServicioContenedor(string tipoDeServicio)
        {
            string cmdText =
                StringPool.GetString(
                    73629);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) tipoDeServicio),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        /// <summary>
        /// Same pattern, keyed by estacion like GetEstacionDescripcion but with its own StringPool
        /// query, so the two return different stored values for one station.
        /// </summary>
        internal string GetEstacionClaveTransporte(string estacion)
        {
            string cmdText =
                StringPool.GetString(
                    73841);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) estacion),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        /// <summary>
        /// Returns the scalar for the product key converted with Convert.ToString, with no date
        /// parameter. No row keeps the empty default, and a database null converts to an empty
        /// string as well, so both cases return "".
        /// </summary>
        public string GetClaveProdServDescripcion(string claveProdServ)
        {
            string descripcion = "";
            string cmdText =
                StringPool.GetString(
                    74083);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) claveProdServ)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            // Unlike the internal string lookups, this method has no blank test, so a value made
            // only of spaces is returned as it is.
            if (obj != null)
                descripcion = Convert.ToString(obj);
            return descripcion;
        }
    }
}
