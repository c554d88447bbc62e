using System;
using System.Data;

namespace App.Validation
{
    /// <summary>
    /// Todas las consultas a la base de datos son hechas por éste objeto
    /// </summary>
    internal sealed class CfdiRepository
    {
        private string _connectionString = "";
        private DateTime _systemDate = DateTime.Now.Date;

        public enum FoundState
        {
            Missing,
            Present,
        }

        public enum ActiveState
        {
            Inactive,
            Active
        }

        public enum InclusionState
        {
            Excluded,
            Included
        }

        public enum PersonKind
        {
            Unknown,
            Physical,
            Moral,
        }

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

        public CfdiRepository(string ostrConexion, DateTime odtFechaSistema)
        {
            if (string.IsNullOrEmpty(ostrConexion))
                throw new Exception(StringPool.GetString(74297));
            this._connectionString = ostrConexion;
            this._systemDate = odtFechaSistema;
        }

        public bool TryInsertWithId(string IdUsuario, string code, string value, ref int CertificadoPersonal)
        {
            string cmdText =
                StringPool.GetString(
                    57460);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[4]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) code),
                new MySqlConnector.MySqlParameter("", (object) value),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object lobjResult = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (lobjResult != null && Convert.ToInt32(lobjResult) > 0)
            {
                CertificadoPersonal = Convert.ToInt32(lobjResult);
                return true;
            }
            return false;
        }

        public bool RecordExists(string IdUsuario, string code, string value)
        {
            string cmdText =
               StringPool.GetString(
                    57846);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[4]
            {
                new MySqlConnector.MySqlParameter("", (object) code),
                new MySqlConnector.MySqlParameter("", (object) value),
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool TryGetAmounts(string IdUsuario, string code, ref decimal firstAmount, ref decimal secondAmount)
        {
            bool flag = false;
            string comandText = StringPool.GetString(58336);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                   new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                    new MySqlConnector.MySqlParameter("", (object) code),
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
                            firstAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58784)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58784));
                            secondAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58797)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58797));
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        public bool TryGetTaxAmounts(string strSucursal, string strUsuario, ref decimal firstAmount, ref decimal secondAmount)
        {
            bool flag = false;
            string comandText = StringPool.GetString(58810);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                 new MySqlConnector.MySqlParameter("", (object) strSucursal),
                    new MySqlConnector.MySqlParameter("", (object) strUsuario),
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
                            firstAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58784)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58784));
                            secondAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(58797)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(58797));
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        public bool RecordExistsForPeriod(string strUsuario, string strPwd, string period)
        {
            string cmdText =
               StringPool.GetString(
                    59256);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[4]
            {
                new MySqlConnector.MySqlParameter("", (object) strPwd),
                new MySqlConnector.MySqlParameter("", (object) period),
                new MySqlConnector.MySqlParameter("", (object) strUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool ExistsByActiveState(string strUsuario, ActiveState state)
        {
            string comandText = string.Format(StringPool.GetString(59744), state != ActiveState.Inactive ?
                StringPool.GetString(60072) : StringPool.GetString(60091));
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                   new MySqlConnector.MySqlParameter("", (object) strUsuario),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object result = this.ExecuteScalarQuery(comandText, CommandType.Text, oParameters);
            if (result != null && Convert.ToInt16(result) > (short)0)
                return true;
            return false;
        }

        public bool TryGetPersonKinds(string IdUsuario, ref PersonKind firstKind, ref PersonKind secondKind)
        {
            bool flag = false;
            string comandText = StringPool.GetString(60108);
            string str1 = "";
            string str2 = "";
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) IdUsuario),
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
                            str1 = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(60418)]) ? "" : oMySQLDataReader.GetString(StringPool.GetString(60418)).Trim().ToUpper();
                            str2 = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(60445)]) ? "" : oMySQLDataReader.GetString(StringPool.GetString(60445)).Trim().ToUpper();
                            flag = true;
                        }
                    }
                }
            }
            if (flag)
            {
                string index = str1;
                if (index == StringPool.GetString(60474))
                    firstKind = PersonKind.Unknown;
                else if (index == StringPool.GetString(60491) ||
                    index == StringPool.GetString(6))
                    firstKind = PersonKind.Physical;
                else
                    flag = false;
                string key = str2;
                if (key == StringPool.GetString(60474))
                    secondKind = PersonKind.Unknown;
                else if (key == StringPool.GetString(11))
                    secondKind = PersonKind.Physical;
                else
                    flag = false;
            }
            return flag;
        }

        public cfdiComplementos GetComplementoType(string strIdSucursalEstablecimientoGentor, ref FoundState foundState)
        {
            cfdiComplementos complemento = cfdiComplementos.ninguno;
            string strIdSucTipoComp = "";
            string str = StringPool.GetString(60496);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
             new MySqlConnector.MySqlParameter("", (object) strIdSucursalEstablecimientoGentor),
              new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object obj = this.ExecuteScalarQuery(str, CommandType.Text, oParameters);
            if (obj == null)
            {
                foundState = FoundState.Missing;
                return cfdiComplementos.no_encontrado;
            }
            if (obj is System.DBNull || string.IsNullOrEmpty(obj.ToString().Trim()))
            {
                foundState = FoundState.Missing;
                return cfdiComplementos.ninguno;
            }
            string[] strArray = Convert.ToString(obj).Split(':');
            if (strArray.Length == 2)
            {
                foundState = FoundState.Missing;
                strIdSucTipoComp = strArray[1];
            }
            else
            {
                foundState = FoundState.Present;
                strIdSucTipoComp = strArray[0];
            }
            string key = strIdSucTipoComp;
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
                if (!(key == StringPool.GetString(46067)))
                    throw new Exception(
                        StringPool.GetString(60836) + strIdSucTipoComp);
                complemento = cfdiComplementos.iedu;
            }
            return complemento;
        }

        public bool ExistsById(string strIdSucTipoComp)
        {
            string cmdText =
                StringPool.GetString(
                    60895);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) strIdSucTipoComp)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool ExistsByCode(string strIdSucTipoComp)
        {
            string cmdText =
                StringPool.GetString(
                    61063);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) strIdSucTipoComp)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public decimal GetTotalAmount(string strIdSucursalEstablecimientoGentor, ref decimal secondAmount, ref decimal thirdAmount)
        {
            decimal num1 = new Decimal(0);
            secondAmount = new Decimal(0);
            thirdAmount = new Decimal(0);
            string cmdText =
                StringPool.GetString(
                    61231);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
               new MySqlConnector.MySqlParameter("", (object) strIdSucursalEstablecimientoGentor),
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
                            num1 = oMySQLDataReader.GetDecimal(StringPool.GetString(61535));
                            secondAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(61558)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(61558));
                            thirdAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(61563)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(61563));
                        }
                    }
                }
            }
            return num1;
        }

        public decimal GetDiscountedAmount(string strIdVenta, ref decimal increasedAmount, ref decimal reducedAmount)
        {
            reducedAmount = new Decimal(0);
            increasedAmount = new Decimal(0);
            Decimal num1 = new Decimal(0);
            Decimal num2 = new Decimal(0);
            int num3 = 0;
            string comandText = StringPool.GetString(61570);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                  new MySqlConnector.MySqlParameter("", (object) strIdVenta),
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
                            num1 = oMySQLDataReader.GetDecimal(StringPool.GetString(62084));
                            num2 = oMySQLDataReader.GetDecimal(StringPool.GetString(62105));
                            num3 = 1;
                        }
                    }
                }
            }
            if (num3 != 0)
            {
                increasedAmount = num1 * (num2 / new Decimal(100) + new Decimal(1));
                reducedAmount = num1 * (new Decimal(1) - num2 / new Decimal(100));
                if (reducedAmount < new Decimal(0))
                    reducedAmount = new Decimal(0);
            }
            return num1;
        }

        public bool ExistsBetweenDates(string IdUsuario, System.DateTime dtUltimaClave)
        {
            string cmdText =
                StringPool.GetString(
                    62132);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) dtUltimaClave),
                new MySqlConnector.MySqlParameter("", (object) dtUltimaClave)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool ExistsForUser(string value, string IdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    62350);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) value),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public short GetStatusCode(string IdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    62706);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj == null)
                return (short)-1;
            return Convert.ToInt16(obj);
        }

        public void LoadNameFields(string IdUsuario, ref string firstName, ref string secondName)
        {
            string str1 = (string)null;
            string str = (string)null;
            string cmdText =
                StringPool.GetString(
                    62944);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) IdUsuario),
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
                                str1 = (string)null;
                            }
                            else
                            {
                                if (oMySQLDataReader.GetString(StringPool.GetString(
                                    63276)).Equals(
                                    StringPool.GetString(1)) ||
                                    oMySQLDataReader.GetString(StringPool.GetString(
                                        63276)).Equals(
                                        StringPool.GetString(
                                            63319)))
                                    str1 = (string)null;
                                else
                                    str1 = oMySQLDataReader.GetString(StringPool.GetString(
                                        63276));
                            }
                            if (string.IsNullOrEmpty(oMySQLDataReader.GetString(StringPool.GetString(
                                63336))))
                            {
                                str = (string)null;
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
                                    str = (string)null;
                                else
                                    str = oMySQLDataReader.GetString(StringPool.GetString(
                                        63336));
                            }
                        }
                    }
                }
            }
            secondName = str;
            firstName = str1;
        }

        public bool TryValidateByDocumentKind(DocumentKind documentKind, string IdUsuario)
        {
            string idSucursal = "";
            bool flag = false;
            string str = this.GetBranchKey(documentKind, ref idSucursal, ref flag);
            string cmdText = string.Format(StringPool.GetString(
                63385), (object)str, (object)idSucursal, (object)(flag ?
                StringPool.GetString(63527) :
                ""));
            MySqlConnector.MySqlParameter[] sqlParameters;
            if (flag)
            {
                MySqlConnector.MySqlParameter[] parameters = new MySqlConnector.MySqlParameter[2]
                      {
                        new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                        new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
                      };
                sqlParameters = parameters;
            }
            else
            {
                MySqlConnector.MySqlParameter[] parameters = new MySqlConnector.MySqlParameter[1]
                      {
                        new MySqlConnector.MySqlParameter("", (object) IdUsuario)
                      };
                sqlParameters = parameters;
            }
            object sBBool = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (sBBool != null && Convert.ToInt16(sBBool) > (short)0)
                return true;
            return false;
        }

        public string GetFormattedValue(DocumentKind documentKind, string IdUsuario)
        {
            string CertificadoSocioComercial = "";
            string idSucursal = "";
            string sucursalPropietario = "";
            string csdtFormat = this.GetOwnerBranchKey(documentKind, ref sucursalPropietario, ref idSucursal);
            string cmdText = string.Format(StringPool.GetString(
                63602), (object)sucursalPropietario, (object)csdtFormat, (object)idSucursal);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[1]
              {
                 new MySqlConnector.MySqlParameter("", (object) IdUsuario)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            if (obj != null && !(obj is System.DBNull) && !string.IsNullOrEmpty(obj.ToString()))
                CertificadoSocioComercial = obj.ToString();
            return CertificadoSocioComercial;
        }

        public bool IsRegistered(string IdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    63671);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool IsValidOn(string fraccionArancelaria, DateTime fecha)
        {
            string cmdText = "SELECT COUNT(*) FROM c_FraccionArancelaria WHERE FraccionArancel = ? AND ? BETWEEN Ini AND Fin";
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) fraccionArancelaria),
                new MySqlConnector.MySqlParameter("", (object) fecha.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            return obj != null && Convert.ToInt16(obj) > (short)0;
        }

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

        public bool ValidatePatternMatch(string IdUsuario, string password, ref string pattern)
        {
            string expression = "";
            string cmdText =
                StringPool.GetString(
                    63801);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) password),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && !string.IsNullOrEmpty(obj.ToString().Trim()))
                expression = obj.ToString();
            else
                expression = "";
            pattern = expression;
            if (expression == "")
                return true;
            return System.Text.RegularExpressions.Regex.IsMatch(IdUsuario, string.Format(
                StringPool.GetString(
                    64177), (object)expression));
        }

        public bool AlwaysValid(string IdUsuario, string password)
        {
            return true;
        }

        public bool ExistsForDate(string IdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    64188);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool ExistsByPair(string IdUsuario, string newClave)
        {
            string cmdText =
                StringPool.GetString(
                    64506);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) newClave),
                new MySqlConnector.MySqlParameter("", (object) newClave),
                new MySqlConnector.MySqlParameter("", (object) IdUsuario)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool ValidateFromRegistry(string IdUsuario, string password, ref string expresionRegular)
        {
            string expression = "";
            string cmdText =
                StringPool.GetString(
                    64834);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) password),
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
            return System.Text.RegularExpressions.Regex.IsMatch(IdUsuario, string.Format(
                StringPool.GetString(
                    64177), (object)expression));
        }

        public bool ExistsByKeys(string IdUsuario, string password)
        {
            string cmdText =
                StringPool.GetString(
                    65056);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) password)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && Convert.ToInt16(obj) > (short)0)
                return true;
            return false;
        }

        public bool HasMatchingRecord(string IdUsuario, string password)
        {
            string cmdText =
                StringPool.GetString(
                    65194);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) password)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        public bool HasActiveRecord(string userId, string strClaveActual)
        {
            string cmdText =
                StringPool.GetString(
                    65332);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) userId),
                new MySqlConnector.MySqlParameter("", (object) strClaveActual)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        public bool ExistsWithOptionalFilters(string userId, string strClaveActual, string strClaveHistorial1, string strClaveHistorial2)
        {
            string cmdText =
                StringPool.GetString(
                    65482);
            if (!string.IsNullOrEmpty(strClaveHistorial1))
                cmdText += StringPool.GetString(
                    65640);
            if (!string.IsNullOrEmpty(strClaveHistorial2))
                cmdText += StringPool.GetString(65677);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[4]
              {
                 new MySqlConnector.MySqlParameter("", (object) userId),
                    new MySqlConnector.MySqlParameter("", (object) strClaveActual),
                    new MySqlConnector.MySqlParameter("", (object) strClaveHistorial1),
                    new MySqlConnector.MySqlParameter("", (object) strClaveHistorial2)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, string.IsNullOrEmpty(strClaveHistorial1) ? new[] { oParameters[0], oParameters[1], oParameters[3] } : oParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        public bool ExistsForInclusion(string IdUsuario, InclusionState inclusion)
        {
            string cmdText = string.Format(StringPool.GetString(65714), inclusion == InclusionState.Excluded ?
                StringPool.GetString(66069) : StringPool.GetString(66058));
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        public bool ExistsForKind(string IdUsuario, InclusionState inclusion)
        {
            string cmdText = string.Format(StringPool.GetString(66082), inclusion == InclusionState.Excluded ?
                StringPool.GetString(66461) : StringPool.GetString(66458));
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[2]
              {
                 new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, oParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        private string GetBranchKey(DocumentKind documentKind, ref string idSucursal, ref bool requiresDate)
        {
            string result = "";
            idSucursal = "";
            requiresDate = true;

            switch (documentKind)
            {
                case DocumentKind.Kind00:
                    result = StringPool.GetString(66464);
                    idSucursal = StringPool.GetString(66497);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind01:
                    result = StringPool.GetString(66526);
                    idSucursal = StringPool.GetString(66563);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind02:
                    result = StringPool.GetString(66588);
                    idSucursal = StringPool.GetString(66615);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind03:
                    result = StringPool.GetString(66630);
                    idSucursal = StringPool.GetString(66647);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind04:
                    result = StringPool.GetString(66660);
                    idSucursal = StringPool.GetString(66711);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind05:
                    result = StringPool.GetString(66744);
                    idSucursal = StringPool.GetString(66765);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind06:
                    result = StringPool.GetString(66782);
                    idSucursal = StringPool.GetString(66805);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind07:
                    result = StringPool.GetString(66824);
                    idSucursal = StringPool.GetString(66841);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind08:
                    result = StringPool.GetString(66854);
                    idSucursal = StringPool.GetString(66895);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind09:
                    result = StringPool.GetString(66924);
                    idSucursal = StringPool.GetString(66947);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind10:
                    result = StringPool.GetString(66966);
                    idSucursal = StringPool.GetString(66979);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind11:
                    result = StringPool.GetString(66988);
                    idSucursal = StringPool.GetString(67027);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind12:
                    result = StringPool.GetString(67042);
                    idSucursal = StringPool.GetString(67081);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind13:
                    result = StringPool.GetString(67108);
                    idSucursal = StringPool.GetString(67145);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind14:
                    result = StringPool.GetString(67158);
                    idSucursal = StringPool.GetString(67181);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind15:
                    result = StringPool.GetString(67204);
                    idSucursal = StringPool.GetString(67243);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind16:
                    result = StringPool.GetString(67282);
                    idSucursal = StringPool.GetString(67282);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind17:
                    result = StringPool.GetString(67307);
                    idSucursal = StringPool.GetString(67336);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind18:
                    result = StringPool.GetString(67365);
                    idSucursal = StringPool.GetString(67384);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind19:
                    result = StringPool.GetString(67403);
                    idSucursal = StringPool.GetString(67434);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind20:
                    result = StringPool.GetString(67465);
                    idSucursal = StringPool.GetString(67492);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind21:
                    result = StringPool.GetString(67519);
                    idSucursal = StringPool.GetString(67540);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind22:
                    result = StringPool.GetString(67561);
                    idSucursal = StringPool.GetString(67586);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind23:
                    result = StringPool.GetString(67611);
                    idSucursal = StringPool.GetString(58797);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind24:
                    result = StringPool.GetString(67636);
                    idSucursal = StringPool.GetString(67653);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind25:
                    result = StringPool.GetString(67666);
                    idSucursal = StringPool.GetString(67699);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind26:
                    result = StringPool.GetString(67732);
                    idSucursal = StringPool.GetString(67757);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind27:
                    result = StringPool.GetString(67782);
                    idSucursal = StringPool.GetString(67813);
                    requiresDate = false;
                    break;
                case DocumentKind.Kind28:
                    result = StringPool.GetString(67844);
                    idSucursal = StringPool.GetString(67873);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind29:
                    result = StringPool.GetString(67902);
                    idSucursal = StringPool.GetString(67929);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind30:
                    result = StringPool.GetString(67952);
                    idSucursal = StringPool.GetString(67979);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind31:
                    result = StringPool.GetString(68006);
                    idSucursal = StringPool.GetString(68035);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind32:
                    result = StringPool.GetString(68064);
                    idSucursal = StringPool.GetString(68101);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind33:
                    result = StringPool.GetString(68138);
                    idSucursal = StringPool.GetString(68153);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind34:
                    result = StringPool.GetString(68168);
                    idSucursal = StringPool.GetString(68201);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind35:
                    result = StringPool.GetString(68234);
                    idSucursal = StringPool.GetString(68257);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind36:
                    result = StringPool.GetString(68280);
                    idSucursal = StringPool.GetString(68311);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind37:
                    result = StringPool.GetString(68342);
                    idSucursal = StringPool.GetString(68371);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind38:
                    result = StringPool.GetString(68400);
                    idSucursal = StringPool.GetString(68435);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind39:
                    result = StringPool.GetString(68470);
                    idSucursal = StringPool.GetString(68503);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind40:
                    result = StringPool.GetString(68528);
                    idSucursal = StringPool.GetString(68551);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind41:
                    result = StringPool.GetString(68578);
                    idSucursal = StringPool.GetString(68619);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind42:
                    result = StringPool.GetString(68648);
                    idSucursal = StringPool.GetString(68691);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind43:
                    result = StringPool.GetString(68722);
                    idSucursal = StringPool.GetString(68759);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind44:
                    result = StringPool.GetString(68784);
                    idSucursal = StringPool.GetString(68823);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind45:
                    result = StringPool.GetString(68850);
                    idSucursal = StringPool.GetString(68907);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind46:
                    result = StringPool.GetString(68954);
                    idSucursal = StringPool.GetString(68989);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind47:
                    result = StringPool.GetString(69004);
                    idSucursal = StringPool.GetString(69035);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind48:
                    result = StringPool.GetString(69074);
                    idSucursal = StringPool.GetString(69115);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind49:
                    result = StringPool.GetString(69138);
                    idSucursal = StringPool.GetString(69183);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind50:
                    result = StringPool.GetString(69206);
                    idSucursal = StringPool.GetString(69243);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind51:
                    result = StringPool.GetString(69274);
                    idSucursal = StringPool.GetString(69315);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind52:
                    result = StringPool.GetString(69342);
                    idSucursal = StringPool.GetString(69377);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind63:
                    result = StringPool.GetString(69410);
                    idSucursal = StringPool.GetString(69447);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind64:
                    result = StringPool.GetString(69458);
                    idSucursal = StringPool.GetString(69447);
                    requiresDate = true;
                    break;
                case DocumentKind.Kind65:
                    result = StringPool.GetString(69501);
                    idSucursal = StringPool.GetString(69447);
                    requiresDate = true;
                    break;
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
            return result;
        }

        private string GetOwnerBranchKey(DocumentKind documentKind, ref string sucursalPropietario, ref string idSucursal)
        {
            string IdSucEstListado = "";
            sucursalPropietario = "";
            idSucursal = "";

            switch (documentKind)
            {
                case DocumentKind.Kind00:
                    IdSucEstListado = StringPool.GetString(66464);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66497);
                    break;
                case DocumentKind.Kind02:
                    IdSucEstListado = StringPool.GetString(66588);
                    sucursalPropietario = StringPool.GetString(69616);
                    idSucursal = StringPool.GetString(66615);
                    break;
                case DocumentKind.Kind03:
                    IdSucEstListado = StringPool.GetString(66630);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66647);
                    break;
                case DocumentKind.Kind04:
                    IdSucEstListado = StringPool.GetString(66660);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66711);
                    break;
                case DocumentKind.Kind05:
                    IdSucEstListado = StringPool.GetString(66744);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66765);
                    break;
                case DocumentKind.Kind06:
                    IdSucEstListado = StringPool.GetString(66782);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66805);
                    break;
                case DocumentKind.Kind07:
                    IdSucEstListado = StringPool.GetString(66824);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66841);
                    break;
                case DocumentKind.Kind08:
                    IdSucEstListado = StringPool.GetString(66854);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66895);
                    break;
                case DocumentKind.Kind09:
                    IdSucEstListado = StringPool.GetString(66924);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66947);
                    break;
                case DocumentKind.Kind10:
                    IdSucEstListado = StringPool.GetString(66966);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(66979);
                    break;
                case DocumentKind.Kind11:
                    IdSucEstListado = StringPool.GetString(66988);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67027);
                    break;
                case DocumentKind.Kind12:
                    IdSucEstListado = StringPool.GetString(67042);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67081);
                    break;
                case DocumentKind.Kind13:
                    IdSucEstListado = StringPool.GetString(67108);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67145);
                    break;
                case DocumentKind.Kind14:
                    IdSucEstListado = StringPool.GetString(67158);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67181);
                    break;
                case DocumentKind.Kind15:
                    IdSucEstListado = StringPool.GetString(67204);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67243);
                    break;
                case DocumentKind.Kind16:
                    IdSucEstListado = StringPool.GetString(67282);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67282);
                    break;
                case DocumentKind.Kind17:
                    IdSucEstListado = StringPool.GetString(67307);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67336);
                    break;
                case DocumentKind.Kind18:
                    IdSucEstListado = StringPool.GetString(67365);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67384);
                    break;
                case DocumentKind.Kind19:
                    IdSucEstListado = StringPool.GetString(67403);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67434);
                    break;
                case DocumentKind.Kind20:
                    IdSucEstListado = StringPool.GetString(67465);
                    sucursalPropietario = StringPool.GetString(69641);
                    idSucursal = StringPool.GetString(67492);
                    break;
                case DocumentKind.Kind21:
                    IdSucEstListado = StringPool.GetString(67519);
                    sucursalPropietario = StringPool.GetString(69593);
                    idSucursal = StringPool.GetString(67540);
                    break;
                case DocumentKind.Kind24:
                    IdSucEstListado = StringPool.GetString(67636);
                    sucursalPropietario = StringPool.GetString(69654);
                    idSucursal = StringPool.GetString(67653);
                    break;
                case DocumentKind.Kind46:
                    IdSucEstListado = StringPool.GetString(68954);
                    idSucursal = StringPool.GetString(68989);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind47:
                    IdSucEstListado = StringPool.GetString(69004);
                    idSucursal = StringPool.GetString(69035);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind48:
                    IdSucEstListado = StringPool.GetString(69074);
                    idSucursal = StringPool.GetString(69115);
                    sucursalPropietario = StringPool.GetString(69677);
                    break;
                case DocumentKind.Kind49:
                    IdSucEstListado = StringPool.GetString(69138);
                    idSucursal = StringPool.GetString(69183);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind50:
                    IdSucEstListado = StringPool.GetString(69206);
                    idSucursal = StringPool.GetString(69243);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind51:
                    IdSucEstListado = StringPool.GetString(69274);
                    idSucursal = StringPool.GetString(69315);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind52:
                    IdSucEstListado = StringPool.GetString(69342);
                    idSucursal = StringPool.GetString(69377);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind53:
                    IdSucEstListado = StringPool.GetString(69690);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind54:
                    IdSucEstListado = StringPool.GetString(69723);
                    idSucursal = StringPool.GetString(69774);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind55:
                    IdSucEstListado = StringPool.GetString(69809);
                    idSucursal = StringPool.GetString(69840);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind56:
                    IdSucEstListado = StringPool.GetString(69875);
                    idSucursal = StringPool.GetString(69914);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind57:
                    IdSucEstListado = StringPool.GetString(69947);
                    idSucursal = StringPool.GetString(69986);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind58:
                    IdSucEstListado = StringPool.GetString(70015);
                    idSucursal = StringPool.GetString(70062);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind59:
                    IdSucEstListado = StringPool.GetString(70091);
                    idSucursal = StringPool.GetString(69035);
                    sucursalPropietario = StringPool.GetString(70144);
                    break;
                case DocumentKind.Kind60:
                    IdSucEstListado = StringPool.GetString(70163);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind61:
                    IdSucEstListado = StringPool.GetString(70202);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(70231);
                    break;
                case DocumentKind.Kind62:
                    IdSucEstListado = StringPool.GetString(70250);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind63:
                    IdSucEstListado = StringPool.GetString(69410);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind64:
                    IdSucEstListado = StringPool.GetString(69458);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                case DocumentKind.Kind65:
                    IdSucEstListado = StringPool.GetString(69501);
                    idSucursal = StringPool.GetString(69447);
                    sucursalPropietario = StringPool.GetString(69654);
                    break;
                default:
                    throw new NotSupportedException();
            }
            return IdSucEstListado;
        }

        private object ExecuteScalarQuery(string cmdText, CommandType cmdType, MySqlConnector.MySqlParameter[] cmdParms)
        {
            object lobjResult = null;
            using (MySqlConnector.MySqlConnection conn = new MySqlConnector.MySqlConnection(_connectionString))
            {
                using (MySqlConnector.MySqlCommand cmd = new MySqlConnector.MySqlCommand(cmdText, conn))
                {
                    cmd.CommandType = cmdType;
                    if (cmdParms != null)
                    {
                        cmd.Parameters.AddRange(cmdParms);
                    }

                    conn.Open();
                    try
                    {
                        lobjResult = cmd.ExecuteScalar();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            return lobjResult;
        }

        public bool TryGetRate(decimal Suma, int IdBitacoraAutorizacionLineaCredito,
            int level, string filter, ref decimal rate)
        {
            bool flag = false;
            string cmdText = string.Format(StringPool.GetString(70281), level, filter);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                         new MySqlConnector.MySqlParameter("", (object) IdBitacoraAutorizacionLineaCredito),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date),
                    new MySqlConnector.MySqlParameter("", (object) Suma)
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
                            rate = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(71177)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                71177));
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        public bool TryGetMonthlyAmount(decimal Suma, string strTipoCredito,
            int IdSucursalEstablecimientoGenTor, string filter, ref decimal amount)
        {
            bool flag = false;
            string str = "";
            string key = strTipoCredito;
            string cmdText;
            if (key == StringPool.GetString(50930))
            {
                str = StringPool.GetString(71189);
            }
            else if (key == StringPool.GetString(50935))
            {
                str = StringPool.GetString(71228);
            }
            else if (key == StringPool.GetString(50940))
            {
                str = StringPool.GetString(71267);
            }
            else if (key == StringPool.GetString(71184))
            {
                str = StringPool.GetString(71312);
            }
            else
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(
                    71353), strTipoCredito);
            }
            cmdText = string.Format(StringPool.GetString(71378), (object)str, (object)filter);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                        new MySqlConnector.MySqlParameter("", (object) IdSucursalEstablecimientoGenTor),
                    new MySqlConnector.MySqlParameter("", (object) Suma),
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
                            amount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(71177)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                71177));
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        public bool TryGetTaxBreakdown(decimal Suma, string strTipoCredito,
            int IdSucursalEstablecimientoGenTor, ref decimal amount, ref decimal secondAmount)
        {
            bool flag = false;
            amount = new Decimal(0);
            secondAmount = new Decimal(0);
            string str1 = "";
            string str2 = "";
            string key = strTipoCredito;
            if (key == StringPool.GetString(50930))
            {
                str1 = StringPool.GetString(71189);
            }
            else
            {
                if (!(key == StringPool.GetString(50935)))
                    throw new ArgumentOutOfRangeException(
                        StringPool.GetString(
                            71353), strTipoCredito);
                str1 = StringPool.GetString(
                    71228);
            }
            str2 = string.Format(StringPool.GetString(
                71894), (object)str1);
            MySqlConnector.MySqlParameter[] oParameters = new MySqlConnector.MySqlParameter[3]
              {
                      new MySqlConnector.MySqlParameter("", (object) IdSucursalEstablecimientoGenTor),
                    new MySqlConnector.MySqlParameter("", (object) Suma),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
              };
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(this._connectionString))
            {
                using (MySqlConnector.MySqlCommand oCommand = new MySqlConnector.MySqlCommand(str2, connection))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Parameters.AddRange((Array)oParameters);
                    connection.Open();
                    using (MySqlConnector.MySqlDataReader oMySQLDataReader = oCommand.ExecuteReader())
                    {
                        if (oMySQLDataReader.HasRows)
                        {
                            oMySQLDataReader.Read();
                            amount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(
                                71177)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                71177));
                            secondAmount = Convert.IsDBNull(oMySQLDataReader[StringPool.GetString(
                                72126)]) ? new Decimal(0) : oMySQLDataReader.GetDecimal(StringPool.GetString(
                                72126));
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }

        public bool HasRecords(string strSucursal)
        {
            string cmdText =
                StringPool.GetString(
                    72133);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) strSucursal),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        public bool HasRecordsForUser(string strSucursal, string strUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    72335);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[3]
            {
                new MySqlConnector.MySqlParameter("", (object) strSucursal),
                new MySqlConnector.MySqlParameter("", (object) strUsuario),
                    new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                return Convert.ToInt16(obj) > (short)0;
            return false;
        }

        internal bool TryGetValue(string sucursalBolsa, ref string idCuenta)
        {
            string cmdText =
                StringPool.GetString(
                    72605);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) sucursalBolsa),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
            {
                idCuenta = obj.ToString();
                return true;
            }
            return false;
        }

        internal string GetStringValue(string SucursalOPropietario)
        {
            string cmdText =
                StringPool.GetString(
                    72907);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) SucursalOPropietario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        internal string GetTrimmedText(string strIdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    73141);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) strIdUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        internal string GetDisplayText(string strIdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    73385);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) strIdUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        internal string GetLabelText(string IdUsuario)
        {
            string cmdText =
                StringPool.GetString(
                    73629);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        internal string GetNoteText(string SucursalOPropietario)
        {
            string cmdText =
                StringPool.GetString(
                    73841);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[2]
            {
                new MySqlConnector.MySqlParameter("", (object) SucursalOPropietario),
                new MySqlConnector.MySqlParameter("", (object) this._systemDate.Date)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null && !object.ReferenceEquals(obj, (object)System.DBNull.Value) && (obj != null && !string.IsNullOrEmpty(obj.ToString().Trim())))
                return obj.ToString();
            return "";
        }

        public string GetStringByCode(string IdUsuario)
        {
            string str = "";
            string cmdText =
                StringPool.GetString(
                    74083);
            MySqlConnector.MySqlParameter[] sqlParameters = new MySqlConnector.MySqlParameter[1]
            {
                new MySqlConnector.MySqlParameter("", (object) IdUsuario)
            };
            object obj = this.ExecuteScalarQuery(cmdText, CommandType.Text, sqlParameters);
            if (obj != null)
                str = Convert.ToString(obj);
            return str;
        }
    }
}
