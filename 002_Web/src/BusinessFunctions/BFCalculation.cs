using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Web.MTransactions;
using DorneTia;


namespace Web.BusinessFunctions {
    public class BFCalculation {

        #region Propriedades globais
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        private GeneralConfiguration generalConfiguration;
        #endregion

        #region Criar
        public BFCalculation(DorneTia.DorneTiaDataContext Database, GeneralConfiguration generalConfiguration) {
            this.CompanyDatabase = Database;
            // When no configuration is passed, the first GeneralConfigurations row is read. First
            // throws if the table is empty.
            if (generalConfiguration == null) {
                this.generalConfiguration = this.CompanyDatabase.GeneralConfigurations.First();
            } else {
                this.generalConfiguration = generalConfiguration;
            }
        }
        #endregion

        #region Arredondamentos
        /// <summary>
        /// Recurso que disponibiliza os valores de arredondamento.
        /// </summary>
        public class cRoundingValue {
            /// <summary>
            /// Identificador do recurso.
            /// </summary>
            public String ResourceID;

            /// <summary>
            /// Arredondamento.
            /// </summary>
            public decimal Rounding;

            public byte RoundingDecimals;

        };

        /// <summary>
        /// Método responsável por obter os valores de arredondamento disponíveis.
        /// </summary>
        public List<cRoundingValue> GetAvailableRoundingValues() {
            return new List<cRoundingValue>() {
                new cRoundingValue(){ ResourceID = "CurrencyUnit", Rounding = 1m, RoundingDecimals = 0},
                new cRoundingValue(){ ResourceID = "CurrencyDecimal", Rounding = 0.1m, RoundingDecimals = 1},
                new cRoundingValue(){ ResourceID = "CurrencyCentesimal", Rounding = 0.01m, RoundingDecimals = 2},
                new cRoundingValue(){ ResourceID = "CurrencyMilimesimal", Rounding = 0.001m, RoundingDecimals = 3},
                new cRoundingValue(){ ResourceID = "CurrencyDecimalMilimesimal", Rounding = 0.0001m, RoundingDecimals = 4 },
                new cRoundingValue(){ ResourceID = "CurrencyCentesimalMilimesimal", Rounding = 0.00001m, RoundingDecimals = 5 },
                new cRoundingValue(){ ResourceID = "CurrencyMillionth", Rounding = 0.000001m, RoundingDecimals = 6 },
                new cRoundingValue(){ ResourceID = "CurrencyMultiplesOf5", Rounding = 5, RoundingDecimals = 0},
                new cRoundingValue(){ ResourceID = "CurrencyMultiplesOf10", Rounding = 10, RoundingDecimals = 0},
                new cRoundingValue(){ ResourceID = "CurrencyMultiplesOf50", Rounding = 50, RoundingDecimals = 0},
            };
        }

        /// <summary>
        /// Método responsável por realizar os arredondamentos. Recorre ao método de sobrecarga de arredondamento sendo que o 
        /// modo de arredondamento é por defeito é o arredondamento Nearest.
        /// </summary>
        /// <param name="Value">O valor a arredondar.</param>
        /// <param name="RoundingValue">O valor de arredondamento.</param>
        /// <returns>O valor arredondado consoante o valor de arredondamento.</returns>
        public decimal Round(decimal Value, decimal RoundingValue) {
            return this.Round(Value, RoundingValue, eRoundingMode.Nearest);
        }

        /// <summary>
        /// Método responsável por realizar os arredondamentos. Recorre ao método de sobrecarga de arredondamento.
        /// </summary>
        /// <param name="Value">O valor a arredondar.</param>
        /// <param name="RoundingValue">O valor de arredondamento.</param>
        /// <param name="RoundingMode">O modo usado para arredondamento.</param>
        public decimal Round(decimal Value, decimal RoundingValue, eRoundingMode RoundingMode) {
            decimal returnValue = Value;
            // A zero RoundingValue skips the divide and multiply, so the value is simply rounded
            // to a whole number. For example, 37 with RoundingValue 5 gives 7.4, which rounds to 7
            // and then returns 35.
            if (RoundingValue != 0) {
                returnValue = Value / RoundingValue;
            }
            returnValue = this.Round(returnValue, 0, RoundingMode);
            if (RoundingValue != 0) {
                returnValue = returnValue * RoundingValue;
            }
            return returnValue;
        }

        /// <summary>
        /// Método responsável por realizar os arredondamentos. Recorre ao método de sobrecarga de arredondamento.
        /// </summary>
        /// <param name="Value">O valor a arredondar.</param>
        /// <param name="DecimalCount">O número de decimais usado no arredondamento.</param>
        public decimal Round(decimal Value, byte DecimalCount) {
            return this.Round(Value, DecimalCount, eRoundingMode.Nearest);
        }

        /// <summary>
        /// Método responsável por realizar os arredondamentos consoante o número de decimais passado como também o modo de
        /// arredondamento. 
        /// </summary>
        /// <param name="Value">O valor a arredondar.</param>
        /// <param name="DecimalCount">O número de decimais usado no arredondamento.</param>
        /// <param name="RoundingMode">O modo usado para arredondamento.</param>
        public decimal Round(decimal Value, byte DecimalCount, eRoundingMode RoundingMode) {
            decimal returnValue = Value;
            // Math.Pow returns a double that is cast to int, so DecimalCount above 9 overflows
            // int. For example, 3 decimals gives 1000, and 2.3456 becomes 2345.6 before rounding
            // and 2.346 after it.
            int decimalPow = (int)Math.Pow(10, DecimalCount);
            // Any other RoundingMode falls through the switch and returns Value unchanged.
            switch (RoundingMode) {
                case eRoundingMode.Up:
                    returnValue = Math.Ceiling(Value * decimalPow) / decimalPow;
                    break;
                case eRoundingMode.Down:
                    returnValue = Math.Floor(Value * decimalPow) / decimalPow;
                    break;
                case eRoundingMode.Nearest:
                    // The 0.000001 nudge is added before Math.Round, which rounds half to even by
                    // default. With it, a value that lands exactly on .5 goes up instead of to the
                    // even neighbour. For example, 2.5 becomes 2.500001 and rounds to 3 rather
                    // than 2.
                    returnValue = Math.Round((Value * (decimal)decimalPow) + 0.000001M) / decimalPow;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Método responsável por realizar os arredondamentos consoante o número de decimais passado e/ou o valor de 
        /// arredondamento.
        /// </summary>
        /// <param name="Value">O valor a arredondar.</param>
        /// <param name="DecimalCount">O número de decimais usado no arredondamento.</param>
        /// <param name="RoundingValue">O valor de arredondamento.</param>
        public decimal Round(decimal Value, byte? DecimalCount, decimal? RoundingValue) {
            return this.Round(Value, DecimalCount, RoundingValue, eRoundingMode.Nearest);
        }

        /// <summary>
        /// Método responsável por realizar os arredondamentos consoante o número de decimais passado e/ou o valor de 
        /// arredondamento como também o modo de arredondamento.
        /// </summary>
        /// <param name="Value">O valor a arredondar.</param>
        /// <param name="DecimalCount">O número de decimais usado no arredondamento.</param>
        /// <param name="RoundingValue">O valor de arredondamento.</param>
        /// <param name="RoundingMode">O modo usado para arredondamento.</param>
        public decimal Round(decimal Value, byte? DecimalCount, decimal? RoundingValue, eRoundingMode RoundingMode) {
            // With both given, the value is first snapped to a multiple of RoundingValue and then
            // trimmed to DecimalCount decimals.
            if (DecimalCount != null && RoundingValue != null) {
                return this.Round(this.Round(Value, RoundingValue.Value, RoundingMode), DecimalCount.Value, RoundingMode);
            } else if (DecimalCount != null && RoundingValue == null) {
                return this.Round(Value, DecimalCount.Value, RoundingMode);
            } else if (DecimalCount == null && RoundingValue != null) {
                return this.Round(Value, RoundingValue.Value, RoundingMode);
            } else {
                // When neither DecimalCount nor RoundingValue is given, this returns 0, not Value.
                // Callers in this class check that at least one is set before calling.
                return 0;
            }
        }
        #endregion

        #region Cálculos otimizados com base em políticas de custeio e/ou outras configurações
        /// <summary>
        /// Método responsável por calcular a percentagem de margem consoante a regra definida para a calcular.
        /// Recorre ao método de sobrecarga de calculo da percentagem de margem com um valor pré-definido para a regra.
        /// </summary>
        /// <param name="ValueWithoutProfit">O valor sem margem.</param>
        /// <param name="ValueWithProfit">O valor com margem.</param>
        /// <returns>Apenas devolve os valores arredondados do nº de decimais definidos para custos.</returns>
        public decimal CalcProfitPercentage(decimal ValueWithoutProfit, decimal ValueWithProfit) {
            return this.CalcProfitPercentage(ValueWithoutProfit, ValueWithProfit, this.GetProfitCalculationType());
        }

        /// <summary>
        /// Método responsável por calcular a percentagem de margem consoante a regra definida para a calcular.
        /// </summary>
        /// <param name="ValueWithoutProfit">O valor sem margem.</param>
        /// <param name="ValueWithProfit">O valor com margem.</param>
        /// <param name="profitCalculationType">A regra a aplicar no cálculo.</param>
        /// <returns>Apenas devolve os valores arredondados do nº de decimais definidos para custos.</returns>
        public decimal CalcProfitPercentage(decimal ValueWithoutProfit, decimal ValueWithProfit, eProfitCalculationType profitCalculationType) {
            // When ValueWithoutProfit is 0, the result is always 100, whatever the rule.
            decimal returnValue = 100;
            if (ValueWithoutProfit != 0) {
                if (profitCalculationType == eProfitCalculationType.Strong) {
                    if (ValueWithProfit != 0) {
                        // Strong is margin on the selling price. For example, cost 80 and price
                        // 100 give 100 - 80 = 20%. A ValueWithProfit of 0 leaves the result at
                        // 100.
                        returnValue = (100 - ((ValueWithoutProfit / ValueWithProfit) * 100));
                    }
                } else if (profitCalculationType == eProfitCalculationType.Weak) {
                    if (ValueWithoutProfit != 0) {
                        // Weak is markup on cost. For example, cost 80 and price 100 give 125 -
                        // 100 = 25%.
                        returnValue = (((ValueWithProfit / ValueWithoutProfit) * 100) - 100);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Método responsável por aplicar a percentagem de margem a um determinado valor consoante a regra definida para 
        /// aplicar.
        /// </summary>
        /// <param name="ValueWithoutProfit">O valor base que irá receber o cálculo.</param>
        /// <param name="ProfitPercentage">A percentagem usada no cálculo.</param>
        /// <returns>Apenas devolve os valores arredondados do nº de decimais definidos para custos.</returns>
        public decimal CalcProfitApplyPercentage(decimal ValueWithoutProfit, decimal ProfitPercentage) {
            decimal returnValue = ValueWithoutProfit;
            eProfitCalculationType profitCalculationType = this.GetProfitCalculationType();
            if (profitCalculationType == eProfitCalculationType.Strong) {
                if (ProfitPercentage != 100) {
                    // This is the inverse of the Strong percentage. For example, cost 80 at 20%
                    // gives 80 / 0.8 = 100. At exactly 100% the division by zero is skipped and
                    // the value is returned unchanged.
                    returnValue = ValueWithoutProfit / ((100 - ProfitPercentage) / 100);
                }
            } else if (profitCalculationType == eProfitCalculationType.Weak) {
                // For example, cost 80 at 25% gives 80 × 1.25 = 100.
                returnValue = ValueWithoutProfit * (1 + (ProfitPercentage / 100));
            }
            return returnValue;
        }

        /// <summary>
        /// Método responsável por obter a regra de aplicação de preços de venda para ser usado em operações de cálculo.
        /// </summary>
        /// <returns>A regra usada no cálculo preço venda consoante a configuração de sistema.</returns>
        private eProfitCalculationType GetProfitCalculationType() {
            // Only the three Strong rules map to Strong. Every other stored value, including
            // unknown ones, is treated as Weak.
            switch ((eSalePriceCalculationRule)this.generalConfiguration.SalePriceCalculationRule) {
                case eSalePriceCalculationRule.GrossCostPriceStrong:
                case eSalePriceCalculationRule.NetCostPriceStrong:
                case eSalePriceCalculationRule.AverageCostPriceStrong:
                    return eProfitCalculationType.Strong;
                case eSalePriceCalculationRule.GrossCostPriceWeak:
                case eSalePriceCalculationRule.NetCostPriceWeak:
                case eSalePriceCalculationRule.AverageCostPriceWeak:
                default:
                    return eProfitCalculationType.Weak;
            }
        }

        /// <summary>
        /// Método responsável por calcular a variação da percentagem consoante os valores passados.
        /// </summary>
        /// <param name="PreviousValue">O valor anterior.</param>
        /// <param name="CurrentValue">O valor atual.</param>
        /// <returns>O valor atual em percentagem com base no valor anterior.</returns>
        public decimal GetVariation(decimal PreviousValue, decimal CurrentValue) {
            // When the previous value is 0, there is no ratio to compute, so any non-zero current
            // value is reported as a 100% variation. For example, going from 50 to 75 gives 50%.
            if (PreviousValue != 0) {
                return ((CurrentValue - PreviousValue) / PreviousValue) * 100;
            } else {
                if (CurrentValue != 0) {
                    return 100;
                } else {
                    return 0;
                }
            }
        }
        #endregion

        #region Conversão de moedas e arredondamentos

        public decimal ConvertCurrency(DorneTia.Currency SourceCurrency, decimal SourceCurrencyValue, DorneTia.Currency TargetCurrency, eCurrencyRoundType CurrencyRoundType, eCurrencyPriceType CurrencyPriceType) {
            return this.ConvertCurrency(SourceCurrency, SourceCurrencyValue, TargetCurrency, CurrencyRoundType, CurrencyPriceType, null, null, false);
        }

        public decimal ConvertCurrency(DorneTia.Currency SourceCurrency, decimal SourceCurrencyValue, DorneTia.Currency TargetCurrency, eCurrencyRoundType CurrencyRoundType, eCurrencyPriceType CurrencyPriceType, decimal? CustomTriangulationSalePrice, decimal? CustomTriangulationPurchasePrice) {
            return this.ConvertCurrency(SourceCurrency, SourceCurrencyValue, TargetCurrency, CurrencyRoundType, CurrencyPriceType, CustomTriangulationSalePrice, CustomTriangulationPurchasePrice, false);
        }

        public decimal ConvertCurrency(DorneTia.Currency SourceCurrency, decimal SourceCurrencyValue, DorneTia.Currency TargetCurrency, eCurrencyRoundType CurrencyRoundType, eCurrencyPriceType CurrencyPriceType, decimal? CustomTriangulationSalePrice, decimal? CustomTriangulationPurchasePrice, bool forceRounding) {
            decimal returnValue = SourceCurrencyValue;
            // A null SourceCurrency returns the value untouched and unrounded, even when
            // forceRounding is set. TargetCurrency is dereferenced, so it must not be null when
            // SourceCurrency is set.
            if (SourceCurrency != null) {
                if (SourceCurrency.ID != TargetCurrency.ID) {
                    decimal locSourceTriangulationPurchasePrice = SourceCurrency.TriangulationPurchasePrice;
                    decimal locSourceTriangulationSalePrice = SourceCurrency.TriangulationSalePrice;

                    if (CustomTriangulationPurchasePrice != null) {
                        locSourceTriangulationPurchasePrice = CustomTriangulationPurchasePrice.Value;
                    }
                    if (CustomTriangulationSalePrice != null) {
                        locSourceTriangulationSalePrice = CustomTriangulationSalePrice.Value;
                    }
                    //Vai para o equivalente da moeda 1€
                    if (CurrencyPriceType == eCurrencyPriceType.Purchase) {
                        if (locSourceTriangulationPurchasePrice != 0) {
                            returnValue /= locSourceTriangulationPurchasePrice;
                        }
                    } else if (CurrencyPriceType == eCurrencyPriceType.Sale) {
                        if (locSourceTriangulationSalePrice != 0) {
                            returnValue /= locSourceTriangulationSalePrice;
                        }
                    }
                    // The intermediate base-unit value is rounded to the configured calculation
                    // decimals before the target rate is applied, so the final result carries this
                    // rounding step.
                    returnValue = this.Round(returnValue, this.generalConfiguration.DecimalDigitsOnCalculations);

                    //Converte para a moeda pretendida
                    if (CurrencyPriceType == eCurrencyPriceType.Purchase) {
                        returnValue *= TargetCurrency.TriangulationPurchasePrice;
                    } else if (CurrencyPriceType == eCurrencyPriceType.Sale) {
                        returnValue *= TargetCurrency.TriangulationSalePrice;
                    }

                    //Aplica os arredondamentos do sistema
                    if (CurrencyRoundType == eCurrencyRoundType.Article) {
                        returnValue = this.Round(returnValue, TargetCurrency.ArticleRounding);
                    } else {
                        returnValue = this.Round(returnValue, TargetCurrency.DocumentRounding);
                    }
                } else if (forceRounding) {
                    //Aplica os arredondamentos do sistema
                    if (CurrencyRoundType == eCurrencyRoundType.Article) {
                        returnValue = this.Round(returnValue, TargetCurrency.ArticleRounding);
                    } else {
                        returnValue = this.Round(returnValue, TargetCurrency.DocumentRounding);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This overload applies a single direct rate with no triangulation. Unlike the overload
        /// above, it reads SourceCurrency.ID without a null check.
        /// </summary>
        public decimal ConvertCurrency(DorneTia.Currency SourceCurrency, decimal SourceCurrencyValue, DorneTia.Currency TargetCurrency, eCurrencyRoundType CurrencyRoundType, decimal CurrencyPrice) {
            decimal returnValue = SourceCurrencyValue;
            if (SourceCurrency.ID != TargetCurrency.ID) {
                returnValue *= CurrencyPrice;
                //Aplica os arredondamentos do sistema
                if (CurrencyRoundType == eCurrencyRoundType.Article) {
                    returnValue = this.Round(returnValue, TargetCurrency.ArticleRounding);
                } else {
                    returnValue = this.Round(returnValue, TargetCurrency.DocumentRounding);
                }
            }
            return returnValue;
        }
        #endregion

        #region Cálculos Genéricos

        /// <summary>
        /// Armazena todos os intervencientes nos preços de uma venda.
        /// </summary>
        public class cGenericCalculationReturn {

            #region Valores

            /// <summary>
            /// Valor original.
            /// </summary>
            public decimal OriginalValue;

            /// <summary>
            /// O valor em quantão.
            /// </summary>
            public decimal Value;

            /// <summary>
            /// O total dos lucros.
            /// </summary>
            public decimal TotalOfProfits;

            /// <summary>
            /// O total de descontos aplicados.
            /// </summary>
            public decimal TotalOfDiscountsApplied;

            /// <summary>
            /// O total de descontos removidos.
            /// </summary>
            public decimal TotalOfDiscountsRemoved;

            /// <summary>
            /// O total dos impostos.
            /// </summary>
            public decimal TotalOfAppliedTaxes { get { return GetSumOfTaxes(eTaxBehavior.Applied); } }

            /// <summary>
            /// O total dos impostos isentados.
            /// </summary>
            public decimal TotalOfExemptedTaxes { get { return GetSumOfTaxes(eTaxBehavior.Exempted); } }

            /// <summary>
            /// O total dos impostos revertidos.
            /// </summary>
            public decimal GetTotalOfRevertedTaxes { get { return GetSumOfTaxes(eTaxBehavior.Reverted); } }

            /// <summary>
            /// Calcula o total de dos impostos consoante o comportamento dos impostos.
            /// </summary>
            /// <param name="Behavior">O comportamento dos impostos.</param>
            private decimal GetSumOfTaxes(eTaxBehavior Behavior) {
                return this.TaxesValues.Where(tv => tv.Behavior == Behavior).Select(tv => tv.Total).Sum();
            }

            /// <summary>
            /// A lista dos valores dos impostos.
            /// </summary>
            public List<cEditingTaxValues> TaxesValues = new List<cEditingTaxValues>();

            #endregion

        };

        /// <summary>
        /// Método responsável por aplicar os valores globais no cálculo genérico ignorando o número de decimais como também o 
        /// valor de arredondamento passado.
        /// </summary>
        /// <param name="Value">O valor.</param>
        /// <param name="TaxesToApply">Os impostos a aplicar.</param>
        /// <param name="TaxesToRemove">Os impostos a remover.</param>
        /// <param name="TaxIDsExempted">Os impostos isentados pelo documento.</param>
        /// <param name="TaxIDsReverted">Os impostos revertidos pelo documento.</param>
        /// <param name="ProfitPercentages">As margens por documento.</param>
        /// <param name="DiscountPercentagesToApply">Os descontos globais por documento.</param>
        /// <param name="DiscountPercentagesToRemove">Os descontos globais a remover por documento.</param>
        public cGenericCalculationReturn GenericCalculation(decimal Value, List<cEditingDocumentDetailTax> TaxesToApply, List<cEditingDocumentDetailTax> TaxesToRemove, List<int> TaxIDsExempted, List<int> TaxIDsReverted, List<decimal> ProfitPercentages, List<decimal> DiscountPercentagesToApply, List<decimal> DiscountPercentagesToRemove) {
            return this.GenericCalculation(Value, TaxesToApply, TaxesToRemove, TaxIDsExempted, TaxIDsReverted, ProfitPercentages, DiscountPercentagesToApply, DiscountPercentagesToRemove, null, null, eTaxesApplicationRoundingMode.Nearest);
        }

        /// <summary>
        /// Método responsável por aplicar os valores globais no cálculo genérico
        /// </summary>
        /// <param name="Value">O valor.</param>
        /// <param name="TaxesToApply">Os impostos a aplicar.</param>
        /// <param name="TaxesToRemove">Os impostos a remover.</param>
        /// <param name="TaxIDsExempted">Os impostos isentados pelo documento.</param>
        /// <param name="TaxIDsReverted">Os impostos revertidos pelo documento.</param>
        /// <param name="ProfitPercentages">As margens por documento.</param>
        /// <param name="DiscountPercentagesToApply">Os descontos globais por documento.</param>
        /// <param name="DiscountPercentagesToRemove">Os descontos globais a remover por documento.</param>
        /// <param name="DecimalCount">O número de decimais usado no arredondamento.</param>
        /// <param name="Rounding">O valor de arredondamento.</param>
        /// <param name="TaxesApplicationRoundingMode">O modo de arredondamento dos impostos.</param>
        public cGenericCalculationReturn GenericCalculation(decimal Value, List<cEditingDocumentDetailTax> TaxesToApply, List<cEditingDocumentDetailTax> TaxesToRemove, List<int> TaxIDsExempted, List<int> TaxIDsReverted, List<decimal> ProfitPercentages, List<decimal> DiscountPercentagesToApply, List<decimal> DiscountPercentagesToRemove, byte? DecimalCount, decimal? Rounding, eTaxesApplicationRoundingMode TaxesApplicationRoundingMode) {
            cGenericCalculationReturn returnValue = new cGenericCalculationReturn();
            returnValue.OriginalValue = Value;
            returnValue.Value = Value;

            //Margens
            if (ProfitPercentages != null) {
                // Every percentage in the list compounds on the previous result, and the total is
                // measured against the value before any of them.
                decimal lastProfitValue = returnValue.Value;

                foreach (decimal ProfitPercentage in ProfitPercentages) {
                    returnValue.Value = this.CalcProfitApplyPercentage(returnValue.Value, ProfitPercentage);
                }
                if (DecimalCount != null || Rounding != null) {
                    returnValue.Value = this.Round(returnValue.Value, DecimalCount, Rounding);
                }
                // This is the value before the step minus the value after it, so a positive margin
                // yields a negative TotalOfProfits.
                returnValue.TotalOfProfits = lastProfitValue - returnValue.Value;
            }

            //Descontos de documento
            if (DiscountPercentagesToApply != null) {
                decimal lastDiscountValue = returnValue.Value;
                foreach (decimal DiscountPercentage in DiscountPercentagesToApply) {
                    // Discounts compound. For example, 100 with 10% and then 10% off gives 81, not
                    // 80, and TotalOfDiscountsApplied is 19.
                    returnValue.Value = returnValue.Value * ((100 - DiscountPercentage) / 100);
                }
                if (DecimalCount != null || Rounding != null) {
                    returnValue.Value = this.Round(returnValue.Value, DecimalCount, Rounding);
                }
                returnValue.TotalOfDiscountsApplied = lastDiscountValue - returnValue.Value;
            }

            //Descontos a remover
            if (DiscountPercentagesToRemove != null) {
                decimal lastDiscountValue = returnValue.Value;
                foreach (decimal DiscountPercentage in DiscountPercentagesToRemove) {
                    if (DiscountPercentage != 100) {
                        // This reverses a discount by dividing. For example, 90 with 10% removed
                        // gives 100. A 100% discount cannot be reversed, so the value becomes 0.
                        returnValue.Value = returnValue.Value / ((100 - DiscountPercentage) / 100);
                    } else {
                        returnValue.Value = 0;
                    }
                }
                if (DecimalCount != null || Rounding != null) {
                    returnValue.Value = this.Round(returnValue.Value, DecimalCount, Rounding);
                }
                // Reversing a discount raises the value, so this total is normally negative.
                returnValue.TotalOfDiscountsRemoved = lastDiscountValue - returnValue.Value;
            }

            //Impostos a remover
            if (TaxesToRemove != null) {
                // The taxes found in a gross value are subtracted from it, which leaves the net
                // value for the taxes applied next.
                returnValue.Value -= this.CalculateTaxesRemovedForValue(returnValue.Value, ref returnValue.TaxesValues, TaxesToRemove, TaxIDsExempted, TaxIDsReverted, DecimalCount, Rounding, TaxesApplicationRoundingMode, true);
            }

            //Impostos a aplicar
            if (TaxesToApply != null) {
                returnValue.Value += this.CalculateTaxesAppliedForValue(returnValue.Value, ref returnValue.TaxesValues, TaxesToApply, TaxIDsExempted, TaxIDsReverted, DecimalCount, Rounding, TaxesApplicationRoundingMode, true);
            }

            return returnValue;
        }
        #endregion

        #region Impostos e descontos
        /// <summary>
        /// Método responsável por calcular os valores dos impostos a remover.
        /// </summary>
        /// <param name="Value">O valor</param>
        /// <param name="TaxesValues">Os valores de impostos.</param>
        /// <param name="TaxesToRemove">Os impostos a remover.</param>
        /// <param name="TaxIDsExempted">Os impostos isentados.</param>
        /// <param name="TaxIDsReverted">Os impostos revertidos.</param>
        /// <param name="DecimalCount">O número de decimais.</param>
        /// <param name="Rounding">O valor de arredondamento.</param>
        /// <param name="TaxesApplicationRoundingMode">O modo de arredondamento dos impostos.</param>
        /// <param name="accountTotalAffected">O total a afetar na conta.</param>
        public decimal CalculateTaxesRemovedForValue(decimal Value, ref List<cEditingTaxValues> TaxesValues, List<cEditingDocumentDetailTax> TaxesToRemove, List<int> TaxIDsExempted, List<int> TaxIDsReverted, byte? DecimalCount, decimal? Rounding, eTaxesApplicationRoundingMode TaxesApplicationRoundingMode, bool accountTotalAffected) {
            bool TaxExempted = false;
            bool TaxReverted = false;
            decimal TaxValue;
            decimal returnValue = Value;

            // The tax with the lowest ApplyOrder is the last one removed in the descending loop.
            // Only that entry may carry the accountTotalAffected flag.
            cEditingDocumentDetailTax MinApplyOrder = TaxesToRemove.OrderBy(t => t.ApplyOrder).FirstOrDefault();
            bool profitValuesApplied = false;
            // A tax that does not include previous taxes was applied on the net value. Applying
            // taxes is linear in the value, so the net value follows from what they add to 0 and
            // to 1.
            List<cEditingTaxValues> NetTaxesValues = new List<cEditingTaxValues>();
            decimal FixedTaxes = this.CalculateTaxesAppliedForValue(0, ref NetTaxesValues, TaxesToRemove, TaxIDsExempted, TaxIDsReverted, null, null, TaxesApplicationRoundingMode, false);
            decimal NetValue = (Value - FixedTaxes) / (1 + this.CalculateTaxesAppliedForValue(1, ref NetTaxesValues, TaxesToRemove, TaxIDsExempted, TaxIDsReverted, null, null, TaxesApplicationRoundingMode, false) - FixedTaxes);
            // Taxes are stripped in reverse apply order, outermost first, to undo the layering
            // done by CalculateTaxesAppliedForValue.
            foreach (cEditingDocumentDetailTax eDDtax in TaxesToRemove.OrderByDescending(ttr => ttr.ApplyOrder)) {
                TaxValue = 0;
                profitValuesApplied = eDDtax == MinApplyOrder;
                TaxExempted = TaxIDsExempted != null && TaxIDsExempted.Contains(eDDtax.TaxFeeID);
                // Exemption takes precedence: an ID listed in both lists counts only as exempted.
                TaxReverted = !TaxExempted && TaxIDsReverted != null && TaxIDsReverted.Contains(eDDtax.TaxFeeID);

                switch (eDDtax.Type) {
                    case eTaxFeeType.Percentage:
                        if (!eDDtax.IncludePreviousTaxesFees) {
                            // A tax that does not include previous taxes is worked out on the net
                            // value, whether it is included in the value or not.
                            TaxValue = ((decimal)eDDtax.TaxablePercentageOfPrice * NetValue / 100) * ((decimal)eDDtax.Percentage / 100);
                        } else if (!TaxExempted && !TaxReverted) {
                            // This extracts the tax that is included in a gross value, which holds
                            // the previous taxes too. For example, a gross of 123 at 23% on 100%
                            // taxable gives 123 - 123 / 1.23 = 23.
                            TaxValue = (Value - (Value / (1 + (((decimal)eDDtax.Percentage / 100) * ((decimal)eDDtax.TaxablePercentageOfPrice / 100)))));
                        } else {
                            // An exempted or reverted tax is never included in the value, so it is
                            // computed forward on the value and not subtracted.
                            TaxValue = ((decimal)eDDtax.TaxablePercentageOfPrice * Value / 100) * ((decimal)eDDtax.Percentage / 100);
                        }
                        break;
                    case eTaxFeeType.FixedAmount:
                        TaxValue = eDDtax.FixedAmount;
                        break;
                }

                if (DecimalCount != null || Rounding != null) {

                    // When DocumentTotalsRoundingType is 1, every tax uses the nearest rounding.
                    // Otherwise, with ItemsByDefaultAndTaxesByExcess, removed taxes round down
                    // here while applied taxes round up, so the two stay consistent.
                    if (this.generalConfiguration.DocumentTotalsRoundingType == 1) {
                        TaxValue = this.Round(TaxValue, DecimalCount, Rounding);

                    } else {

                        TaxValue = this.Round(TaxValue, DecimalCount, Rounding, TaxesApplicationRoundingMode == eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess ? eRoundingMode.Down : eRoundingMode.Nearest);
                    }
                }

                if (!TaxExempted && !TaxReverted) {
                    // Taxes charged on this tax are worked out forward from TaxValue. They are
                    // then recorded in TaxesValues through an inverse removal on TaxValue plus
                    // those taxes. The recursive calls pass false, so nested entries never carry
                    // the account flag.
                    if (eDDtax.TaxesOnTax.Any()) {
                        List<cEditingTaxValues> TaxesOnTaxValues = new List<cEditingTaxValues>();
                        decimal tmpTotalOfTaxes = this.CalculateTaxesAppliedForValue(TaxValue, ref TaxesOnTaxValues, eDDtax.TaxesOnTax, TaxIDsExempted, TaxIDsReverted, DecimalCount, Rounding, TaxesApplicationRoundingMode, false);
                        //Cálculo inverso do preço
                        this.CalculateTaxesRemovedForValue(TaxValue + tmpTotalOfTaxes, ref TaxesValues, eDDtax.TaxesOnTax, TaxIDsExempted, TaxIDsReverted, DecimalCount, Rounding, TaxesApplicationRoundingMode, false);
                        Value -= tmpTotalOfTaxes;
                    }
                    // Value shrinks with each removal, so the next tax, at a lower ApplyOrder, that
                    // includes previous taxes is extracted from the already reduced amount.
                    Value -= TaxValue;
                }

                if (TaxExempted) {
                    this.AddTaxValue(ref TaxesValues, eDDtax, Value, TaxValue, eTaxBehavior.Exempted, profitValuesApplied && accountTotalAffected);
                } else if (TaxReverted) {
                    this.AddTaxValue(ref TaxesValues, eDDtax, Value, TaxValue, eTaxBehavior.Reverted, profitValuesApplied && accountTotalAffected);
                } else {
                    this.AddTaxValue(ref TaxesValues, eDDtax, Value, TaxValue, eTaxBehavior.Applied, profitValuesApplied && accountTotalAffected);
                }

                if (profitValuesApplied && accountTotalAffected) {
                    accountTotalAffected = false;
                }
            }
            // The result is the total amount removed: the starting value minus what is left.
            return returnValue - Value;
        }

        /// <summary>
        /// Método responsável por calcular os valores dos impostos a aplicar.
        /// </summary>
        /// <param name="Value">O valor</param>
        /// <param name="TaxesValues">Os valores de impostos.</param>
        /// <param name="TaxesToApply">Os impostos a aplicar.</param>
        /// <param name="TaxIDsExempted">Os impostos isentados.</param>
        /// <param name="TaxIDsReverted">Os impostos revertidos.</param>
        /// <param name="DecimalCount">O número de decimais.</param>
        /// <param name="Rounding">O valor de arredondamento.</param>
        /// <param name="TaxesApplicationRoundingMode">O modo de arredondamento dos impostos.</param>
        /// <param name="accountTotalAffected">O total a afetar na conta.</param>
        public decimal CalculateTaxesAppliedForValue(decimal Value, ref List<cEditingTaxValues> TaxesValues, List<cEditingDocumentDetailTax> TaxesToApply, List<int> TaxIDsExempted, List<int> TaxIDsReverted, byte? DecimalCount, decimal? Rounding, eTaxesApplicationRoundingMode TaxesApplicationRoundingMode, bool accountTotalAffected) {
            bool TaxExempted = false;
            bool TaxReverted = false;
            decimal TaxablePrice;
            decimal TaxValue;
            decimal returnValue = Value;
            foreach (cEditingDocumentDetailTax eDDtax in TaxesToApply.OrderBy(tta => tta.ApplyOrder)) {
                if (eDDtax.IncludePreviousTaxesFees) {
                    // When IncludePreviousTaxesFees is set, the base includes taxes already added
                    // in this loop. Otherwise the base is the original net value. For example, 100
                    // net with a first tax of 10 gives the next tax a base of 110 instead of 100.
                    TaxablePrice = ((decimal)eDDtax.TaxablePercentageOfPrice * returnValue / 100);
                } else {
                    TaxablePrice = ((decimal)eDDtax.TaxablePercentageOfPrice * Value / 100);
                }
                TaxValue = 0;

                switch (eDDtax.Type) {
                    case eTaxFeeType.Percentage:
                        TaxValue = TaxablePrice * ((decimal)eDDtax.Percentage / 100);
                        break;
                    case eTaxFeeType.FixedAmount:
                        TaxValue = eDDtax.FixedAmount;
                        break;
                }

                if (DecimalCount != null || Rounding != null) {

                    if (this.generalConfiguration.DocumentTotalsRoundingType == 1) {
                        TaxValue = this.Round(TaxValue, DecimalCount, Rounding);
                    } else {
                        TaxValue = this.Round(TaxValue, DecimalCount, Rounding, TaxesApplicationRoundingMode == eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess ? eRoundingMode.Up : eRoundingMode.Nearest);
                    }
                }

                TaxExempted = TaxIDsExempted != null && TaxIDsExempted.Contains(eDDtax.TaxFeeID);
                TaxReverted = !TaxExempted && TaxIDsReverted != null && TaxIDsReverted.Contains(eDDtax.TaxFeeID);

                // Exempted and reverted taxes are recorded, but they are never added to the
                // returned amount.
                if (!TaxExempted && !TaxReverted) {
                    returnValue += TaxValue;

                    if (eDDtax.TaxesOnTax.Any()) {
                        // Taxes on a tax use the tax value as their base and add to the total.
                        // They are recorded with accountTotalAffected false.
                        returnValue += this.CalculateTaxesAppliedForValue(TaxValue, ref TaxesValues, eDDtax.TaxesOnTax, TaxIDsExempted, TaxIDsReverted, DecimalCount, Rounding, TaxesApplicationRoundingMode, false);
                    }
                }

                if (TaxExempted) {
                    this.AddTaxValue(ref TaxesValues, eDDtax, TaxablePrice, TaxValue, eTaxBehavior.Exempted, accountTotalAffected);
                } else if (TaxReverted) {
                    this.AddTaxValue(ref TaxesValues, eDDtax, TaxablePrice, TaxValue, eTaxBehavior.Reverted, accountTotalAffected);
                } else {
                    this.AddTaxValue(ref TaxesValues, eDDtax, TaxablePrice, TaxValue, eTaxBehavior.Applied, accountTotalAffected);
                }

                // Only the first tax in ApplyOrder can carry the accountTotalAffected flag.
                accountTotalAffected = false;
            }
            // The result is only the added tax amount, not the gross value.
            return returnValue - Value;
        }

        /// <summary>
        /// Adiciona um valor a um imposto.
        /// </summary>
        /// <param name="taxesValues">Lista de valores de impostos.</param>
        /// <param name="editingDocumentDetailTax">Os impostos globais.</param>
        /// <param name="affectedValue">O valor afetado.</param>
        /// <param name="value">O valor</param>
        /// <param name="behavior">O eTaxBehavior.</param>
        /// <param name="accountTotalAffected">O total a afetar na conta</param>
        private void AddTaxValue(ref List<cEditingTaxValues> taxesValues, cEditingDocumentDetailTax editingDocumentDetailTax, decimal affectedValue, decimal value, eTaxBehavior behavior, bool accountTotalAffected) {
            cEditingTaxValues currentTaxValueObj = null;

            // An existing entry is reused only when every identifying field matches, including the
            // account flag. Otherwise the same tax splits into separate entries.
            IEnumerable<cEditingTaxValues> validTaxesValues = taxesValues.Where(tv =>
                tv.TaxFeeID == editingDocumentDetailTax.TaxFeeID &&
                tv.Behavior == behavior &&
                tv.Type == editingDocumentDetailTax.Type &&
                (
                 ((editingDocumentDetailTax.Type == eTaxFeeType.Percentage) && tv.Percentage == editingDocumentDetailTax.Percentage) ||
                 (editingDocumentDetailTax.Type == eTaxFeeType.FixedAmount && tv.FixedAmount == editingDocumentDetailTax.FixedAmount) ||
                 (editingDocumentDetailTax.Type == eTaxFeeType.Informative && tv.FixedAmount == editingDocumentDetailTax.FixedAmount)
                ) &&
                tv.AccountTotalAffected == accountTotalAffected &&
                tv.Designation == editingDocumentDetailTax.Designation &&
                tv.UnitDesignation == editingDocumentDetailTax.UnitDesignation &&
                tv.CalculationType == editingDocumentDetailTax.CalculationType &&
                tv.EDICodeType == editingDocumentDetailTax.TaxFeeRateEDICodeType);

            if (validTaxesValues.Any()) {
                currentTaxValueObj = validTaxesValues.First();
            } else {
                currentTaxValueObj = new cEditingTaxValues() {
                    TaxFeeID = editingDocumentDetailTax.TaxFeeID,
                    Behavior = behavior,
                    Type = editingDocumentDetailTax.Type,
                    Percentage = editingDocumentDetailTax.Percentage,
                    FixedAmount = editingDocumentDetailTax.FixedAmount,
                    TotalAffected = 0,
                    Total = 0,
                    Designation = editingDocumentDetailTax.Designation,
                    UnitDesignation = editingDocumentDetailTax.UnitDesignation,
                    CalculationType = editingDocumentDetailTax.CalculationType,
                    EDICodeType = editingDocumentDetailTax.TaxFeeRateEDICodeType,
                    SAFTDesignationID = editingDocumentDetailTax.SAFTDesignationID,
                    SAFTLocation= editingDocumentDetailTax.SAFTLocation,
                    AccountTotalAffected = accountTotalAffected
                };

                taxesValues.Add(currentTaxValueObj);
            }

            // Informative taxes get an entry, but their totals are never accumulated.
            if (currentTaxValueObj.Type == eTaxFeeType.Percentage || currentTaxValueObj.Type == eTaxFeeType.FixedAmount) {
                currentTaxValueObj.TotalAffected += affectedValue;
                currentTaxValueObj.Total += value;
            }

        }

        #endregion

        #region Códigos EAN

        private bool IsValidEANCodeFormat(string code, bool hasCheckDigit) {
            //EAN13 = 12 + 1 check digit || EAN8 = 7 + 1 check digit
            if (code.Length == 7 + (hasCheckDigit ? 1 : 0) || code.Length == 12 + (hasCheckDigit ? 1 : 0)) {
                // Only ASCII digits are accepted. Anything else, such as letters or non-ASCII
                // digits, fails the format check.
                foreach (char chr in code) {
                    if (chr < '0' || chr > '9') {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private int GetEANCheckDigit(string code) {
            if (IsValidEANCodeFormat(code, false)) {
                int Even = 0;
                int Odd = 0;
                int CheckDigit;

                // Positions are counted from the left, starting at zero, so index 0 falls into
                // Odd.
                for (int i = 0; i < code.Length; i += 2) {
                    Odd += (code[i] - 48);
                    if (i + 1 < code.Length) {
                        Even += (code[i + 1] - 48);
                    }
                }
                CheckDigit = 0;
                if (code.Length == 12) {
                    // For EAN-13, the digits at odd positions counted from the left (the Even sum)
                    // are weighted by 3. For EAN-8, the Odd sum carries the weight instead. A
                    // remainder of 0 gives 10, which is folded back to 0 below.
                    CheckDigit = 10 - ((Even * 3 + Odd) % 10);
                } else if (code.Length == 7) {
                    CheckDigit = 10 - ((Even + Odd * 3) % 10);
                }
                if (CheckDigit >= 10) {
                    return CheckDigit - 10;
                }
                return CheckDigit;
            } else {
                // -1 can never equal a digit from 0 to 9, so an invalid body always fails the
                // comparison in IsValidEANCode.
                return -1;
            }
        }

        public bool IsValidEANCode(string code) {
            if (IsValidEANCodeFormat(code, true)) {
                // The last character is split off as the check digit, and the remaining 7 or 12
                // digits are recomputed. A null code throws when its Length is read.
                string tmpCode = code.Substring(0, code.Length - 1);
                int CheckDigit = Convert.ToInt32(code.Substring(code.Length - 1, 1));
                return this.GetEANCheckDigit(tmpCode) == CheckDigit;
            } else {
                return false;
            }
        }

        #endregion

        #region Promoções

        public double CalculateQuantityForTotal(double Quantity, byte TakeX, byte PayY) {
            // When TakeX is 0 or the quantity is below one bundle, the full quantity is charged.
            if (TakeX > 0 && Quantity >= TakeX) {
                double totalQuantity = TakeX;
                double chargedQuantity = PayY;
                double restQuantity = Quantity - TakeX;
                // For each full bundle of TakeX, PayY is charged, and the leftover is charged in
                // full. For example, 7 units at "take 3, pay 2" is two bundles (4) plus 1 left
                // over, which gives 5.
                while (restQuantity >= TakeX) {
                    totalQuantity += TakeX;
                    chargedQuantity += PayY;
                    restQuantity -= TakeX;
                }
                chargedQuantity += restQuantity;
                return chargedQuantity;
            } else {
                return Quantity;
            }
        }

        #endregion

        #region Estatísticas

        public float DifferenceInPercentage(decimal value1, decimal value2) {

            float result = 0;
            // A base of 0 with a different second value reports 100. For example, going from 80 to
            // 100 gives 25.00.
            if (value1 != value2) {
                result = 100;
                if (value1 != 0) {
                    result = (float)Math.Round(((value2 / value1) - 1) * 100, 2);
                }
            }
            return result;
        }

        public byte GetDecimalsFromRounding(decimal rounding) {
            // Single throws when the rounding matches none of the listed values.
            return this.GetAvailableRoundingValues().Where(rv => rv.Rounding == rounding).Single().RoundingDecimals;
        }

        public decimal CalculateValueFromPercentage(decimal total, float tipPercentage, byte roundDecimals) {
            return this.Round(total * ((decimal)tipPercentage / 100), roundDecimals);
        }

        public float CalculatePercentageFromValues(decimal total, decimal tipValue) {
            // A total of 0 throws DivideByZeroException.
            return (float)this.Round((tipValue / total) * 100, Global.GetPercentageDecimalCount());
        }
        #endregion
    }
}
